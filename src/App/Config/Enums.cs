using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using App.Geometry;
using App.Geometry.Contracts;
using Dialogs;
using Fragments;
using TFlex.Model;
using TFlex.Model.Model3D;
using C;
using TFlex.Model.Model3D.Geometry;

namespace App.Config
{
	/// <summary>
	/// Параметры при обработке (удалении / исключении) объекта (каркасной) модели.
	/// </summary>
	public enum ObjectProcessingOptions : int
	{
		/// <summary>
		/// Ничего.
		/// </summary>
		None = 0b_0000_0000_0000_0000,

		/// <summary>
		/// Каскадное удаление подстановок, зависимых от данного объекта.
		/// </summary>
		CascadeDeleteSubstitutions = 0b_0000_0000_0000_0001
	}
	/// <summary>
	/// Values 0..4 are the [3D] key variants, 5..9 are the part drawing variants, and 10 is
	/// standard items.
	/// </summary>
	public enum ProductSummaryMode : int
	{
		/// <summary>
		/// Добавление к сводке продукции всех чертежей объекта ([3D]).
		/// </summary>
		AllDrawings3D = 0,

		/// <summary>
		/// Добавление к сводке продукции только заранее выбранных чертежей объекта ([3D]).
		/// </summary>
		SelectedDrawings3D = 1,
		/// <summary>
		/// Добавление к сводке продукции всех чертежей в состоянии "В производстве" объекта ([3D]).
		/// </summary>
		InProductionDrawings3D = 2,
		/// <summary>
		/// Добавление к сводке продукции всех чертежей в состоянии "Выпущено" объекта ([3D]).
		/// </summary>
		ReleasedDrawings3D = 3,
		/// <summary>
		/// Добавление к сводке продукции всех чертежей в состоянии "Действует" объекта ([3D]).
		/// </summary>
		ActiveDrawings3D = 4,

		/// <summary>
		/// Добавление к сводке продукции всех чертежей объекта (кроме ключа "[3D]") - Детали.
		/// </summary>
		AllPartDrawings = 5,
		/// <summary>
		/// Добавление к сводке продукции заранее выбранных чертежей объекта (кроме ключа "[3D]") - Детали.
		/// </summary>
		SelectedPartDrawings = 6,
		/// <summary>
		/// Добавление к сводке продукции всех чертежей объекта (кроме ключа "[3D]") - Детали, в состоянии "В производстве".
		/// </summary>
		InProductionPartDrawings = 7,
		/// <summary>
		/// Добавление к сводке продукции всех чертежей объекта (кроме ключа "[3D]") - Детали, в состоянии "Выпущено".
		/// </summary>
		ReleasedPartDrawings = 8,
		/// <summary>
		/// Добавление к сводке продукции всех чертежей объекта (кроме ключа "[3D]") - Детали, в состоянии "Действует".
		/// </summary>
		ActivePartDrawings = 9,

		/// <summary>
		/// Добавление к сводке продукции всех чертежей объекта (кроме ключа "[3D]") - Стандартные изделия.
		/// </summary>
		AllStandardItemDrawings = 10,
	}
}
// Object types and ordering flags of a product summary run; these stand under the same names as the profile
// standards and groups of App.Config (ConnectorType.cs, ConnectorGroup.cs) that 056's files use, so they keep a
// namespace of their own.
namespace App.Config.ProductSummary
{
	/// <summary>
	/// Values are grouped in thousands blocks: 1000s sheet and tube operations, 2000s views and
	/// documents, then single entries from 3000 up to 9999. Code that casts integers depends on
	/// these exact numbers.
	/// </summary>
	public enum ConnectorType : int
	{
		/// <summary>
		/// Лист.
		/// </summary>
		Sheet = 1_000,

		/// <summary>
		/// Развертка.
		/// </summary>
		Unfold = 1_001,
		/// <summary>
		/// Изгиб.
		/// </summary>
		Bend = 1_002,
		/// <summary>
		/// Дополнительный формат.
		/// </summary>
		ExtraFormat = 1_003,
		/// <summary>
		/// Бобышка.
		/// </summary>
		Boss = 1_004,
		/// <summary>
		/// Ребро жесткости.
		/// </summary>
		Stiffener = 1_005,
		/// <summary>
		/// Экструзия.
		/// </summary>
		Extrusion = 1_006,
		/// <summary>
		/// Раскрой.
		/// </summary>
		Nesting = 1_007,
		/// <summary>
		/// Линия сгиба.
		/// </summary>
		BendLine = 1_008,
		/// <summary>
		/// Ключ.
		/// </summary>
		Key = 1_009,
		/// <summary>
		/// Отверстие.
		/// </summary>
		Hole = 1_010,
		/// <summary>
		/// Список отверстий.
		/// </summary>
		HoleList = 1_011,
		/// <summary>
		/// Круглая труба.
		/// </summary>
		RoundTube = 1_012,
		/// <summary>
		/// Согнутая круглая труба.
		/// </summary>
		BentRoundTube = 1_013,
		/// <summary>
		/// Профильная труба.
		/// </summary>
		ProfileTube = 1_014,
		/// <summary>
		/// Согнутая профильная труба.
		/// </summary>
		BentProfileTube = 1_015,
		/// <summary>
		/// Проложить трубы по скетчам.
		/// </summary>
		RouteTubesBySketches = 1_016,

		/// <summary>
		/// Аксонометрия.
		/// </summary>
		Axonometry = 2_000,
		/// <summary>
		/// Сварка.
		/// </summary>
		Weld = 2_001,
		/// <summary>
		/// Дополнительное окно.
		/// </summary>
		ExtraWindow = 2_002,
		/// <summary>
		/// Сечение.
		/// </summary>
		Section = 2_003,
		/// <summary>
		/// Дополнительный вид.
		/// </summary>
		ExtraView = 2_004,
		/// <summary>
		/// Таблица.
		/// </summary>
		Table = 2_005,
		/// <summary>
		/// Чертеж.
		/// </summary>
		Drawing = 2_006,
		/// <summary>
		/// Фрагмент.
		/// </summary>
		Fragment = 2_007,
		/// <summary>
		/// Каталог.
		/// </summary>
		Catalog = 2_008,
		/// <summary>
		/// Стандартное изделие.
		/// </summary>
		StandardItem = 2_009,

		/// <summary>
		/// Покупной.
		/// </summary>
		Purchased = 3_000,

		/// <summary>
		/// Сводка продукции.
		/// </summary>
		ProductSummary = 3_001,

		/// <summary>
		/// Копия объекта.
		/// </summary>
		ObjectCopy = 4_000,

		/// <summary>
		/// Спецификация.
		/// </summary>
		Specification = 5_000,

		/// <summary>
		/// Подмодель.
		/// </summary>
		Submodel = 6_000,

		/// <summary>
		/// LCS.
		/// </summary>
		Lcs = 7_000,
		/// <summary>
		/// Пользовательский.
		/// </summary>
		Custom = 7_001,

		/// <summary>
		/// Конфигурация 3D модели.
		/// </summary>
		ModelConfiguration = 9_999,
	}
	/// <summary>
	/// Stop is 0, so default(FailureAction) stops execution.
	/// </summary>
	public enum FailureAction : int
	{
		/// <summary>
		/// остановка выполнения.
		/// </summary>
		Stop = 0,
		/// <summary>
		/// пропустить текущую операцию.
		/// </summary>
		SkipOperation = 1,
		/// <summary>
		/// пропустить текущую группу операций.
		/// </summary>
		SkipGroup = 2,
	}
	/// <summary>
	/// There is no [Flags] attribute, but the values combine bits: AllChildren = 3 = SortBySlot |
	/// IncludeGrouping, and Debugging = 9 = 8 | SortBySlot. Cancelled = -1 has every bit set, so
	/// any bit test matches it.
	/// </summary>
	public enum ConnectorGroup : int
	{
		/// <summary>
		/// Сортировка по номеру слота (по умолчанию).
		/// </summary>
		SortBySlot = 0b_0000_0000_0000_0001,
		/// <summary>
		/// Также выполнить упорядочения с группирующими объектами (также "collapsible").
		/// </summary>
		IncludeGrouping = 0b_0000_0000_0000_0010,
		/// <summary>
		/// Упорядочению подлежат все дочерние объекты.
		/// </summary>
		AllChildren = 0b_0000_0000_0000_0011,
		/// <summary>
		/// Sequencing all scanned objects in the same order as in the model tree, regardless of the assigned slot.
		/// </summary>
		TreeOrder = 0b_0000_0000_0000_0100,
		/// <summary>
		/// Debugging.
		/// </summary>
		Debugging = 0b_0000_0000_0000_1001,
		/// <summary>
		/// Отменен/не определен.
		/// </summary>
		Cancelled = -1,
	}
	/// <summary>
	/// Continue is 0, so default(RetryAction) continues.
	/// </summary>
	public enum RetryAction : int
	{
		/// <summary>
		/// Продолжить выполнение.
		/// </summary>
		Continue = 0,
		/// <summary>
		/// Повторить текущую операцию.
		/// </summary>
		RetryOperation = 1,
		/// <summary>
		/// Вернуться к началу текущей группы операции.
		/// </summary>
		RestartGroup = 2,
	}
}
namespace App.Config
{
	public interface IMeasure
	{
		/// <summary>
		/// Расчитывает и возвращает новую позицию системы координат, смещённую от текущей, по заданному направлению.
		/// </summary>
		/// <param name="value">Величина смещения.</param>
		CoordinateSystem SampleAt(double value);

		/// <summary>
		/// Возвращает направление по номеру оси действующей нормальной системы координат.
		/// </summary>
		BaseDirection DirectionAt(double value);
		double GetLength(BaseInterval interval);
	}
}
namespace App.Ranges
{
	/// <summary>
	/// Even values are To and odd values are From, in pairs: X = 0/1, Y = 2/3, Z = 4/5.
	/// </summary>
	public enum AngleDirection : int
	{
		/// <summary>
		/// На угол X.
		/// </summary>
		ToAngleX = 0,

		/// <summary>
		/// От угла X.
		/// </summary>
		FromAngleX = 1,
		/// <summary>
		/// На угол Y.
		/// </summary>
		ToAngleY = 2,
		/// <summary>
		/// От угла Y.
		/// </summary>
		FromAngleY = 3,
		/// <summary>
		/// На угол Z.
		/// </summary>
		ToAngleZ = 4,
		/// <summary>
		/// От угла Z.
		/// </summary>
		FromAngleZ = 5,
	}
	public enum RelativeAxis : int
	{
		/// <summary>
		/// Одновремено относительно X и Y.
		/// </summary>
		BothXY = 0,

		/// <summary>
		/// Относительно Х.
		/// </summary>
		X = 1,
		/// <summary>
		/// Относительно Y.
		/// </summary>
		Y = 2,
	}
}
// Corner/edge pairings; App.Ranges.DisplayState (DisplayState.cs) is ViewController's.
namespace App.Ranges.Legacy
{
	/// <summary>
	/// There is no member with value 0, so default(DisplayState) is not a named value.
	/// </summary>
	public enum DisplayState : int
	{
		/// <summary>
		/// Пара угла - ребра LCS2.
		/// Разноименные направления осей LCS для углов UR - DL (bottom-right/top-left).
		/// </summary>
		OppositeUrDl = -1,

		/// <summary>
		/// Пара угла - ребра LCS1.
		/// Одноименные направления осей LCS для углов UL - DL (top-left/bottom-left).
		/// </summary>
		SameUlDl = 1,
		/// <summary>
		/// Пара угла - ребра LCS2.
		/// Одноименные направления осей LCS для углов UR - DR (top-right/bottom-right).
		/// </summary>
		SameUrDr = 2,
		/// <summary>
		/// Пара ребер - ребра LCS3.
		/// Разноименные направления осей LCS для углов UL - UR (top-left/top-right).
		/// </summary>
		OppositeUlUr = 3,
		/// <summary>
		/// Пара ребер - ребра LCS4.
		/// Разноименные направления осей LCS для углов DL - DR (bottom-left/bottom-right).
		/// </summary>
		OppositeDlDr = 4,
	}
}
namespace App.Ranges
{
	public enum LocationSource : int
	{
		/// <summary>
		/// Копия расположения того объекта, координаты которого указываются в третьей ссылке на поверхность (ResolveWholePath).
		/// </summary>
		ThirdReference = 0,

		/// <summary>
		/// Копия расположения того объекта, координаты которого указываются в первой ссылке на поверхность (ResolveFullDetail).
		/// </summary>
		FirstReference = 1,
		/// <summary>
		/// Копия расположения того объекта, координаты которого указываются во второй ссылке на поверхность (NotResolveLocal).
		/// </summary>
		SecondReference = 2,
	}
	/// <summary>
	/// Disabled is 0, so the default value means mates are off.
	/// </summary>
	public enum MateIndicator : int
	{
		/// <summary>
		/// Сопряжения отключены - зеленый смайлик.
		/// </summary>
		Disabled = 0,

		/// <summary>
		/// WD.
		/// </summary>
		Wd = 1,
		/// <summary>
		/// DR.
		/// </summary>
		Dr = 2,
		/// <summary>
		/// RD.
		/// </summary>
		Rd = 3,
		/// <summary>
		/// DD.
		/// </summary>
		Dd = 4,
		/// <summary>
		/// RR.
		/// </summary>
		Rr = 5,

		/// <summary>
		/// WR(U) - белый смайлик на базе общей системы координат с углами по осям X, Y, Z.
		/// </summary>
		WrGlobal = 6,
		/// <summary>
		/// WD(D) - белый смайлик на базе LCS с указанием длины.
		/// </summary>
		WdLength = 7,

		/// <summary>
		/// WD(I)  - белый смайлик на базе LCS.
		/// </summary>
		WdLcs = 8,
	}
	public enum FragmentMatchResult : int
	{
		/// <summary>
		/// Сопряжения отключены - смайлик отсутствует.
		/// </summary>
		None = 0,

		/// <summary>
		/// WI - white.
		/// </summary>
		White = 1,
		/// <summary>
		/// RI - red.
		/// </summary>
		Red = 2,
		/// <summary>
		/// DI - dark colored.
		/// </summary>
		Dark = 3,
	}
	public enum ItemKind : int
	{
		/// <summary>
		/// Сопряжения отключены - белый смайлик на базе LCS.
		/// </summary>
		Disabled = 0,

		/// <summary>
		/// Сопряжения активны - зеленый смайлик с действующей маркой.
		/// </summary>
		ActiveValid = 1,
		/// <summary>
		/// Сопряжения активны - красный смайлик с недействующей маркой.
		/// </summary>
		ActiveInvalid = 2,
		/// <summary>
		/// Kinds of a built sketch element (SketchElement.Constraint: BooleanOperationItem, FragmentItem).
		/// </summary>
		BooleanOperation = 3,
		Fragment = 4,
	}
	/// <summary>
	/// A single member: Refresh.
	/// </summary>
	public interface IRefreshable
	{
		void Refresh();
	}
	public interface IPlaneSource
	{
		BasePlane FirstPlane { get; }
		BasePlane SecondPlane { get; }
		BasePlane ThirdPlane { get; }
		BasePlane FourthPlane { get; }
		BasePlane FifthPlane { get; }
		BasePlane ReferencePlane { get; }
		List<DecorationBase> Entries { get; }
		BasePoint3D Origin { get; }
		object Payload { get; }
		/// <summary>
		/// Returns only the planes that are not null. The individual getters may return null.
		/// </summary>
		BasePlane[] GetNonNullPlanes();
	}
	/// <summary>
	/// The same names and values as SideFilter, but it is a distinct type, so one cannot be
	/// assigned to the other without a cast.
	/// </summary>
	public enum SideSelection : int
	{
		/// <summary>
		/// both (default).
		/// </summary>
		Both = 0,

		/// <summary>
		/// upper.
		/// </summary>
		Upper = 1,
		/// <summary>
		/// lower.
		/// </summary>
		Lower = 2,
	}
	public interface IFeatureResolver
	{
		IPlaneFeature FindInDocument(Document document);
		bool Supports(Operation operation);
		IPlaneFeature Find(Operation operation);
		IPlaneFeature Create(Operation operation);
		IPlaneFeature CreateFeature(Document document);
	}
}
// A panel mode; App.Ranges.PanelMode (PanelMode.cs) is the one 056's dialogs use.
namespace App.Ranges.Legacy
{
	public enum PanelMode : int
	{
		/// <summary>
		/// на Сферу.
		/// </summary>
		ToSphere = 0,

		/// <summary>
		/// от сферы.
		/// </summary>
		FromSphere = 1,
		/// <summary>
		/// на Плоскость.
		/// </summary>
		ToPlane = 2,
		/// <summary>
		/// от плоскости.
		/// </summary>
		FromPlane = 3,
	}
}
namespace App.Ranges
{
	/// <summary>
	/// Powers of two, so the values can be combined. Undefined = 0 is the empty set.
	/// </summary>
	[System.Flags]
	public enum ChangeFlags : int
	{
		/// <summary>
		/// Undefined.
		/// </summary>
		Undefined = 0,
		/// <summary>
		/// Визуализации всех встроенных копий данной подмодели.
		/// </summary>
		Visualization = 1,
		/// <summary>
		/// Контроля прерывистых пятен сварки в составе всех встроенных копий данной подмодели.
		/// </summary>
		WeldSpotControl = 2,
		/// <summary>
		/// Подготовки деталей ребер жесткости и их привязки к узлам (в первую очередь, к узлам укладки моделей труб): частота обработки - каждое успешное выполнение.
		/// </summary>
		StiffenerPreparation = 4,
	}
	/// <summary>
	/// DescriptionAttribute holds the name "BoltsArray_" + member name. Code that looks members up
	/// by description depends on those strings.
	/// </summary>
	public enum AttributeKey : int
	{
		[Description("BoltsArray_TopNut1")]
		TopNut1 = 0,

		[Description("BoltsArray_TopNut2")]
		TopNut2 = 1,

		[Description("BoltsArray_TopWasher1")]
		TopWasher1 = 2,

		[Description("BoltsArray_TopWasher2")]
		TopWasher2 = 3,

		[Description("BoltsArray_Bolt")] Bolt = 4,

		[Description("BoltsArray_UpWasher1")] UpWasher1 = 5,

		[Description("BoltsArray_UpWasher2")] UpWasher2 = 6,

		[Description("BoltsArray_BottomWasher1")] BottomWasher1 = 7,

		[Description("BoltsArray_BottomWasher2")] BottomWasher2 = 8,

		[Description("BoltsArray_BottomNut1")] BottomNut1 = 9,

		[Description("BoltsArray_BottomNut2")] BottomNut2 = 10
	}
	/// <summary>
	/// Mirrors SideSelection value for value.
	/// </summary>
	public enum SideFilter : int
	{
		/// <summary>
		/// both (default).
		/// </summary>
		Both = 0,

		/// <summary>
		/// upper.
		/// </summary>
		Upper = 1,
		/// <summary>
		/// lower.
		/// </summary>
		Lower = 2,
	}
	public interface IOperationBody
	{
		[SpecialName] ParameterKind Type();

		[SpecialName] Axis2[] Vertices();

		/// <summary>
		/// Origin is overloaded: the parameterless form reads it and the one-argument form sets it.
		/// </summary>
		[SpecialName] BasePoint3D Origin();
		[SpecialName]
		void Origin(BasePoint3D point);

		[SpecialName] ProfileType Category();

		[SpecialName] ModelObject Source();
		[SpecialName] Axis2 Primary();

		[SpecialName]
		BaseInterval Range();


		/// <summary>
		/// tolerance defaults to 0.
		/// </summary>
		NotchKind ApplyToPlane(BasePlane plane, double tolerance = 0);

		NotchKind ApplyPlaneHit(PlanarDimension dimension, double tolerance = 0);

		INotchSurface ExtractFaceGeometry(BaseFace face, bool checkBounds = true, double tolerance = 0);

		/// <summary>
		/// Unlike the other plane finders, tolerance has no default here.
		/// </summary>
		PlanarDimension FindClosestPlane(IReadOnlyCollection<BasePlane> planes, double tolerance, JointStyle style);

		void UpdateFeature(bool force = false);

		PlanarDimension FindClosestToPlane(BasePlane plane, JointStyle style, double tolerance, BasePoint3D point = null);

		PlanarDimension FindClosestToFace(BaseFace face, JointStyle style);

		List<KeyValuePair<Axis2, Axis2>> GetPairs();

		IEnumerable<Axis2> EnumeratePoints();

		CurvePointCollection ProjectSample(Axis2 axis);

		Axis2 GetReferencePoint();
	}
}
namespace App.Placement
{
	/// <summary>
	/// There is no 0 member: the values are -1, 1 and 2.
	/// </summary>
	public enum ProjectionMode : int
	{
		/// <summary>
		/// начало X совпадает с началом Y.
		/// </summary>
		XStartMatchesY = -1,

		/// <summary>
		/// начало Х совмещено с началом Y.
		/// </summary>
		XStartAlignedWithY = 1,
		/// <summary>
		/// начало X апликата.
		/// </summary>
		XStartApplicate = 2,
		/// <summary>
		/// The export mode that writes the host and account: the text report's detailed header and the XML report's
		/// remote element are both written only in it.
		/// </summary>
		Detailed = 3,
		Remote = Detailed,
	}
	public enum QualityKind : int
	{
		/// <summary>
		/// Плоскость Z.
		/// </summary>
		PlaneZ = 0,

		/// <summary>
		/// Плоскость X.
		/// </summary>
		PlaneX = 1,
		/// <summary>
		/// Плоскость Y.
		/// </summary>
		PlaneY = 2,
	}
	/// <summary>
	/// Intersection is 0 and the default. Reverse = -1 and Forward = 1 carry the direction sign.
	/// </summary>
	public enum DepthDirection : int
	{
		/// <summary>
		/// направление Z обратное.
		/// </summary>
		Reverse = -1,

		/// <summary>
		/// Точка пересечения углов по оси Z.
		/// </summary>
		Intersection = 0,
		/// <summary>
		/// направление Z применимое.
		/// </summary>
		Forward = 1,
		/// <summary>
		/// Точка глубиной. Недоступен при построении скруглений.
		/// </summary>
		Depth = 2,
	}
	/// <summary>
	/// Parallel = -1, so the default 0 is Angled.
	/// </summary>
	public enum ProjectionKind : int
	{
		/// <summary>
		/// Начало массива расположено в начале системы координат, направление параллельно оси.
		/// </summary>
		Parallel = -1,

		/// <summary>
		/// Начало массива расположено в начале системы координат, направление под углом к оси.
		/// </summary>
		Angled = 0,
		/// <summary>
		/// Начало массива расположено в заданом отступе, направление под углом к оси.
		/// </summary>
		OffsetAngled = 1,
		/// <summary>
		/// The report's two known display modes (export settings), checked as Orthographic/Isometric and as
		/// Primary/Secondary in the same order.
		/// </summary>
		Orthographic = 2,
		Isometric = 3,
		Primary = Orthographic,
		Secondary = Isometric,
	}
	/// <summary>
	/// Front = 0 is the default. Negative and positive members are not paired by sign.
	/// </summary>
	public enum DimensionContext : int
	{
		/// <summary>
		/// Точка пересечения пары углов по оси Z, правый нижний и левый верхний.
		/// </summary>
		Top = -1,

		/// <summary>
		/// Одна точка, которая пересекается всеми углами.
		/// </summary>
		Front = 0,
		/// <summary>
		/// Точка пересечения пары углов по оси Z, правый верхний и левый нижний.
		/// </summary>
		Right2 = 1,
		/// <summary>
		/// Расположенная в любой точке LCS.
		/// </summary>
		Back = 2,
		/// <summary>
		/// Точка LCS глубиной от угла правый нижний и левый верхний.
		/// </summary>
		Bottom2 = 3,
		/// <summary>
		/// Точка LCS глубиной от угла правый верхний и левый нижний.
		/// </summary>
		Left2 = 4,
		/// <summary>
		/// Недоступен при построении скруглений.
		/// </summary>
		Bottom3 = 5,
	}
	public enum CornerKind : int
	{
		/// <summary>
		/// self.
		/// </summary>
		Self = 0,

		/// <summary>
		/// Ось Х1.
		/// </summary>
		AxisX1 = 1,
		/// <summary>
		/// Ось Х2.
		/// </summary>
		AxisX2 = 2,
	}
	public enum EdgeType : int
	{
		NegativePositive = 0,
		NegativePositiveAlt = 1,
		PositiveNegative = 2,
		PositiveNegativeAlt = 3,
		/// <summary>
		/// равноплечие.
		/// </summary>
		EqualLegs = 4,
		/// <summary>
		/// равноплечие.
		/// </summary>
		EqualLegsAlt = 5,
		/// <summary>
		/// произвольный угол.
		/// </summary>
		ArbitraryAngle = 6,
	}
	/// <summary>
	/// A flags set with single bits 1, 2, 4 and 8.
	/// </summary>
	[System.Flags]
	public enum Orientation : int
	{
		None = 0,
		/// <summary>
		/// proxy.
		/// </summary>
		Proxy = 1,
		Body = 0b_0000_0000_0000_0010,
		/// <summary>
		/// крышка.
		/// </summary>
		Cover = 0b_0000_0000_0000_0100,
		/// <summary>
		/// кольцо.
		/// </summary>
		Ring = 0b_0000_0000_0000_1000,
		/// <summary>
		/// The side and corner flags the projection builder reads for the same bits: Left (the
		/// origin corner) 1, Bottom 2, Right 4 and Top 8; Default is Left.
		/// </summary>
		Left = 1,
		Bottom = 2,
		Right = 4,
		Top = 8,
		Default = Left,
	}
}
// The connector kinds and roles (thread sizes, role codes): App.Placement's files use
// others of the same names (App.Placement.Connectors, App.Placement.Profiles), so these keep a namespace of their own.
namespace App.Placement.Legacy
{
	/// <summary>
	/// Values run 0..13 in declaration order, with M and D names alternating.
	/// </summary>
	public enum ConnectorKind : int
	{
		/// <summary>
		/// M1.
		/// </summary>
		M1 = 0,

		/// <summary>
		/// D2.
		/// </summary>
		D2 = 1,
		/// <summary>
		/// M2.
		/// </summary>
		M2 = 2,
		/// <summary>
		/// D4.
		/// </summary>
		D4 = 3,
		/// <summary>
		/// M3.
		/// </summary>
		M3 = 4,
		/// <summary>
		/// D5.
		/// </summary>
		D5 = 5,
		/// <summary>
		/// M4.
		/// </summary>
		M4 = 6,
		/// <summary>
		/// D6.
		/// </summary>
		D6 = 7,
		/// <summary>
		/// M5.
		/// </summary>
		M5 = 8,
		/// <summary>
		/// D8.
		/// </summary>
		D8 = 9,
		/// <summary>
		/// M6.
		/// </summary>
		M6 = 10,
		/// <summary>
		/// D10.
		/// </summary>
		D10 = 11,
		/// <summary>
		/// M8.
		/// </summary>
		M8 = 12,
		/// <summary>
		/// D12.
		/// </summary>
		D12 = 13,
	}
	public enum ConnectorRoleType : int
	{
		/// <summary>
		/// D.
		/// </summary>
		D = 0,

		/// <summary>
		/// DK.
		/// </summary>
		Dk = 1,
		/// <summary>
		/// DI.
		/// </summary>
		Di = 2,
		/// <summary>
		/// DO.
		/// </summary>
		Do = 3,
		/// <summary>
		/// BE.
		/// </summary>
		Be = 4,
		/// <summary>
		/// BC.
		/// </summary>
		Bc = 5,
		/// <summary>
		/// BK.
		/// </summary>
		Bk = 6,
		/// <summary>
		/// BB.
		/// </summary>
		Bb = 7,
		/// <summary>
		/// TRE.
		/// </summary>
		Tre = 8,
		/// <summary>
		/// BU.
		/// </summary>
		Bu = 9,
		/// <summary>
		/// TRBd.
		/// </summary>
		TrBd = 10,
		/// <summary>
		/// BV.
		/// </summary>
		Bv = 11,
		/// <summary>
		/// TRBv.
		/// </summary>
		TrBv = 12,
		/// <summary>
		/// TRC.
		/// </summary>
		Trc = 13,
		/// <summary>
		/// TRBz.
		/// </summary>
		TrBz = 14,
		/// <summary>
		/// TRH.
		/// </summary>
		Trh = 15,
		/// <summary>
		/// TRO.
		/// </summary>
		Tro = 16,
		/// <summary>
		/// KK.
		/// </summary>
		Kk = 17,
    }
}
namespace App.Placement
{
	/// <summary>
	/// Positional measures, counts and texts. Their meaning depends on the profile kind.
	/// </summary>
	public interface IShapeDimensions
	{
		[SpecialName] double FirstMeasure();

		[SpecialName] string FirstText();

		[SpecialName] double SecondMeasure();

		[SpecialName] double ThirdMeasure();

		[SpecialName] double FourthMeasure();

		[SpecialName] double FifthMeasure();

		[SpecialName] double SixthMeasure();

		[SpecialName] double SeventhMeasure();

		[SpecialName] double EighthMeasure();

		[SpecialName] double NinthMeasure();

		[SpecialName] double TenthMeasure();

		[SpecialName] double EleventhMeasure();

		[SpecialName] double TwelfthMeasure();

		[SpecialName] int FirstCount();

		[SpecialName] string SecondText();

		[SpecialName] int SecondCount();

		[SpecialName] double ThirteenthMeasure();
	}
	/// <summary>
	/// Undefined is 99, not 0, so default(Alignment) is Ellipse. This enum shares its name with
	/// Dialogs.Alignment, so a file that imports both namespaces must qualify it.
	/// </summary>
	public enum Alignment : int
	{
		[Description("Undefined")]
		Undefined = 99,

		[Description("Ellipse")] Ellipse = 0,
		[Description("Lug")] Lug = 1,
		[Description("Rectangle")] Rectangle = 2,
		[Description("Circle")] Circle = 3,
		[Description("Trapezoid")] Trapezoid = 4,
		/// <summary>
		/// The same modes as the part's length rules read them (Fragments.ParameterSet.CurrentValue): Secondary takes
		/// LengthFour as Lug does, Tertiary LengthFive as Circle does, Largest the larger of LengthTwo/LengthThree as
		/// Trapezoid does (DimensionBuilder.ExtractDimensionValues); Primary is the default (0) with LengthTwo.
		/// </summary>
		Primary = Ellipse,
		Secondary = Lug,
		Tertiary = Circle,
		Largest = Trapezoid,
		/// <summary>
		/// LengthOne capped by LengthFive (FragmentOperation), the mode whose first size ExtractDimensionValues takes from LengthFive.
		/// </summary>
		Bounded = Circle,
		/// <summary>
		/// The round pipe's placement (FeaturePlacer.PlaceFragment, "round pipe") that a Direct placement needs.
		/// </summary>
		Center = Circle,
		/// <summary>
		/// Not a pipe: a flexible element placed on its axis, a section-group profile placed on its edge (FeaturePlacer).
		/// </summary>
		Axis = 5,
		Edge = 6,
	}
	/// <summary>
	/// Disabled = 0 is the default.
	/// </summary>
	public enum AxisMode : int
	{
		/// <summary>
		/// точки пересечения не скруглены.
		/// </summary>
		[Description("Disabled")]
		Disabled = 0,

		/// <summary>
		/// точки пересечения скруглены.
		/// </summary>
		[Description("Chamfered")]
		Chamfered = 1,
		/// <summary>
		/// реневидное скругление углов в точках пересечения.
		/// </summary>
		[Description("Rounded")]
		Rounded = 2,
		/// <summary>
		/// The axis options FragmentOperation writes for the values DimensionBuilder.ParseAxisMode reads back from the
		/// same variable, in value order (X, Y, Z = the nb, aip, aiQ keys); Auto is the default, which the reader gives for
		/// the first key and for unknown text.
		/// </summary>
		X = Disabled,
		Y = Chamfered,
		Z = Rounded,
		Auto = Disabled,
	}
	public enum TrimMode : int
	{
		Default = 0,

		Alternate = 1,
	}
	public enum AxisSelection : int
	{
		/// <summary>
		/// on the two axis (default).
		/// </summary>
		BothAxes = 0,

		/// <summary>
		/// only the first axis.
		/// </summary>
		FirstAxis = 1,
		/// <summary>
		/// only the second axis.
		/// </summary>
		SecondAxis = 2,
		/// <summary>
		/// on the first direction.
		/// </summary>
		FirstDirection = 3,
		/// <summary>
		/// on the second direction.
		/// </summary>
		SecondDirection = 4,
	}
	public enum BevelStyle : int
	{
		Standard = 0,

		Alternate = 1,
	}
	public enum BuildState : int
	{
		/// <summary>
		/// применимо.
		/// </summary>
		Forward = 0,

		/// <summary>
		/// обратное.
		/// </summary>
		Reverse = 1,
		/// <summary>
		/// Y применимо, X обратно.
		/// </summary>
		ForwardYReverseX = 2,
		/// <summary>
		/// Y обратно, X применимо.
		/// </summary>
		ReverseYForwardX = 3,
		/// <summary>
		/// The kind of a FeaturePlacer's last placement: None before any, then PlaceSimple (Flexible), PlaceFragment (Pipe),
		/// PlaceThreaded (Profile).
		/// </summary>
		None = 4,
		Flexible = 5,
		Pipe = 6,
		Profile = 7,
		/// <summary>
		/// The projection builder's names of the same states: TopLevel needs a connector role, which only PlaceThreaded
		/// sets; Direct needs the centred (round-pipe) alignment, which only PlaceFragment reads from its source.
		/// </summary>
		Fragment = Flexible,
		Direct = Pipe,
		TopLevel = Profile,
	}
	public enum LayoutKind : int
	{
		/// <summary>
		/// поле для ввода глубины, направление обратное LCS.
		/// </summary>
		ReverseDepth = -1,

		/// <summary>
		/// ребро без кривого расстояния от угла.
		/// </summary>
		EdgeOnly = 0,
		/// <summary>
		/// поле для ввода глубины, направление применимо для LCS.
		/// </summary>
		ForwardDepth = 1,
		/// <summary>
		/// The report's two known layouts (export settings); the projection builder checks them as Horizontal/Vertical
		/// in one place and Standard/Alternative in another, in the same order and with a third value left out.
		/// </summary>
		Horizontal = 2,
		Vertical = 3,
		Standard = Horizontal,
		Alternative = Vertical,
	}
	/// <summary>
	/// Undefined is -1, so default(DimensionKind) is IBeam. The descriptions hold the short profile
	/// codes.
	/// </summary>
	public enum DimensionKind : int
	{
		[Description("Undefined")]
		Undefined = -1,

		/// <summary>
		/// Двутавр.
		/// </summary>
		[Description("I")] IBeam = 0,
		/// <summary>
		/// Швеллер.
		/// </summary>
		[Description("U")] Channel = 1,
		/// <summary>
		/// Уголок.
		/// </summary>
		[Description("L")] Angle = 2,
		/// <summary>
		/// Тавр.
		/// </summary>
		[Description("M")] Tee = 3,
		/// <summary>
		/// Труба круглая.
		/// </summary>
		[Description("RO")] RoundTube = 4,
		/// <summary>
		/// Труба прямоугольная.
		/// </summary>
		[Description("RU")] RectangularTube = 5,
		/// <summary>
		/// Труба квадратная.
		/// </summary>
		[Description("B")] SquareTube = 6,
		[Description("C")] ProfileC = 7,
		[Description("T")] ProfileT = 8,
		[Description("SO")] ProfileSO = 9,
		/// <summary>
		/// Section classes (NameBuilder.ResolveGeometryKind, DimensionSet.ApplyFrom, the projection
		/// builder); no member above is known to hold the same one.
		/// </summary>
		Primary = 10,
		Swapped = 11,
		Secondary = 12,
		Linear = 13,
		Single = 14,
		Paired = 15,
		Double = 16,
		Holder = 17,
		Clamp = 18,
		Beam = 19,
		DoubleBox = 20,
		StructuralChannel = 21,
		BentChannel = 22,
		RolledAngle = 23,
		StructuralAngle = 24,
		BentAngle = 25,
		Sheet = 26,
		Rotated = 27,
		Section = 28,
		Detailed = 29,
	}
	/// <summary>
	/// There is no 0 member. Trim is -1 and the others are 1..4.
	/// </summary>
	public enum PrecisionKind : int
	{
		/// <summary>
		/// Обрез (без ограничений для гибких труб).
		/// </summary>
		Trim = -1,

		Mode1 = 1,
		Mode2 = 2,
		Mode3 = 3,
		/// <summary>
		/// Без границы.
		/// </summary>
		Unbounded = 4,
	}
	public enum EntityKind : int
	{
		Round = 0,

		Line = 1,
		Arc = 2,
		Circle = 3,
		Spline = 4,
	}
	public enum EntrySide : int
	{
		/// <summary>
		/// применимо.
		/// </summary>
		Forward = 0,
		/// <summary>
		/// любое направление.
		/// </summary>
		Any = 1,
		/// <summary>
		/// обратное.
		/// </summary>
		Reverse = 2,
	}
	public enum ViewKind : int
	{
		/// <summary>
		/// axonometric.
		/// </summary>
		Axonometric = 0,

		/// <summary>
		/// floor-due.
		/// </summary>
		Floor = 1,
		/// <summary>
		/// floor-top.
		/// </summary>
		FloorTop = 2,
		/// <summary>
		/// floor-bottom.
		/// </summary>
		FloorBottom = 3,
	}
	public enum Orientation2 : int
	{
		/// <summary>
		/// обрезка угла.
		/// </summary>
		CornerCut = 0,

		/// <summary>
		/// скругление угла, с той же стороны что ребро внутреннее.
		/// </summary>
		RoundInner = 1,
		/// <summary>
		/// скругление угла, с той же стороны что ребро внешнее.
		/// </summary>
		RoundOuter = 2,
		/// <summary>The default edge of Fragments.ParameterSet (no member above is its default).</summary>
		Horizontal = 3,
	}
	public enum JointKind : int
	{
		/// <summary>
		/// поперечное.
		/// </summary>
		Transverse = 0,

		/// <summary>
		/// продольное.
		/// </summary>
		Longitudinal = 1,
		/// <summary>
		/// пружинящее.
		/// </summary>
		Spring = 2,
		/// <summary>
		/// шарнирное.
		/// </summary>
		Hinged = 3,
		/// <summary>
		/// гибкое.
		/// </summary>
		Flexible = 4,
	}
	public enum ArrowPlacement : int
	{
		Line = 0,

		Circle = 1,
		Cross = 2,
		Square = 3,
		Dots = 4,
	}
	public enum Layout : int
	{
		/// <summary>
		/// screwed.
		/// </summary>
		Screwed = 0,

		/// <summary>
		/// welded.
		/// </summary>
		Welded = 1,
		/// <summary>
		/// calculated.
		/// </summary>
		Calculated = 2,
		/// <summary>
		/// The default placement (Fragments.ParameterSet's default, DimensionBuilder's fixed default of the short set;
		/// ModelEditContext tests the placement against default).
		/// </summary>
		Single = Screwed,
		aJg = Screwed,
	}
	/// <summary>
	/// Unknown is 99, so default(Justification) is None.
	/// </summary>
	public enum Justification : int
	{
		Unknown = 99,

		[Description("None")] None = 0,
		[Description("Round")] Round = 1,
		[Description("Square")] Square = 2,
		[Description("Longhole")] Longhole = 3,
		/// <summary>
		/// The positions FragmentOperation writes (flag and text); no member above writes the same pair.
		/// </summary>
		Start = 4,
		Inside = 5,
		Center = 6,
		Outside = 7,
		End = 8,
	}
}
namespace Dialogs
{
	/// <summary>
	/// Reverse = -1 and Forward = 1 carry the sign. Same = 0 is the default.
	/// </summary>
	public enum DirectionMode : int
	{
		/// <summary>
		/// обратное.
		/// </summary>
		Reverse = -1,

		/// <summary>
		/// одинаковое.
		/// </summary>
		Same = 0,
		/// <summary>
		/// применимое.
		/// </summary>
		Forward = 1,
		/// <summary>
		/// одинаковое с "Forward".
		/// </summary>
		SameAsForward = 2,
		/// <summary>
		/// также как обратное.
		/// </summary>
		LikeReverse = 3,
	}
	public enum ModeKind : int
	{
		/// <summary>
		/// под номер позиции.
		/// </summary>
		ByPosition = 0,

		/// <summary>
		/// под номер узла.
		/// </summary>
		ByNode = 1,
	}
	/// <summary>
	/// Numbering starts at 1, so default(FittingGroup) is not a named value.
	/// </summary>
	public enum FittingGroup : int
	{
		/// <summary>
		/// Фитинги/Переходники круглых труб.
		/// </summary>
		RoundTubeFittings = 1,
		/// <summary>
		/// Переходники квадратных труб.
		/// </summary>
		SquareTubeAdapters = 2,
		/// <summary>
		/// Утки, патрубки, отводы, утконосы.
		/// </summary>
		Bends = 3,
		/// <summary>
		/// квадратные изогнутые патрубки.
		/// </summary>
		SquareBentPipes = 4,
		/// <summary>
		/// круглые изогнутые патрубки.
		/// </summary>
		RoundBentPipes = 5,
		/// <summary>
		/// Тройники, фитинги, переходники для квадратных труб.
		/// </summary>
		SquareTees = 6,
		/// <summary>
		/// Тройники, фитинги, переходники для круглых труб.
		/// </summary>
		RoundTees = 7,
		/// <summary>
		/// Штуцера квадратных труб, угловые и вырезающие штуцера квадратных труб.
		/// </summary>
		SquareNozzles = 8,
		/// <summary>
		/// штуцера круглых труб, угловые и вырезающие штуцера круглых труб.
		/// </summary>
		RoundNozzles = 9,
		/// <summary>
		/// Дополнительная точка для штуцера.
		/// </summary>
		NozzleExtraPoint = 10,
	}
	/// <summary>
	/// Bit flags: ReferencePlane | Complete = 3.
	/// </summary>
	[System.Flags]
	public enum HolePropagation : int
	{
		None = 0b_0000_0000_0000_0000,
		ReferencePlane = 0b_0000_0000_0000_0001,
		Complete = 0b_0000_0000_0000_0010,
	}
	/// <summary>
	/// There is no [Flags] attribute, but the values combine bits: Five = 4 | 1, Six = 4 | 2, Nine
	/// = 8 | 1 and Ten = 8 | 2. There is no 0 member.
	/// </summary>
	public enum ComboKind : int
	{
		One = 0b_0000_0000_0000_0001,
		Two = 0b_0000_0000_0000_0010,
		Five = 0b_0000_0000_0000_0101,
		Six = 0b_0000_0000_0000_0110,
		Nine = 0b_0000_0000_0000_1001,
		Ten = 0b_0000_0000_0000_1010,
		Extended = 4477,
	}
	public static class FragmentRefs
	{
		/// <summary>
		/// This is a const, so its value is copied into each caller's assembly when that caller is
		/// compiled.
		/// </summary>
		public const string FragmentRefPrefix = "frag_ref_";
	}
	public interface IReferenceWriter<T>
	{
		void ApplyPlaneDecorations(T item, Document document, GeometryTools.CurveSampler options);
		/// <summary>
		/// The array overload applies the same decorations to several items in one call.
		/// </summary>
		void ApplyPlaneDecorations(T[] items, Document document, GeometryTools.CurveSampler options);
		void ClearDecorations(Document document);
	}
	public enum Category2 : int
	{
		Primary = 0,
		Secondary = 1,
	}
	/// <summary>
	/// Base = -1 and there is no 0 member. The name clashes with App.Placement.Alignment.
	/// </summary>
	public enum Alignment : int
	{
		Base = -1,
		Forward = 1,
		Reverse = 2,
	}
}
