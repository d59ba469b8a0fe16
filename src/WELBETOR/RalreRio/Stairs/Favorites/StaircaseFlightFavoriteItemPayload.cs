/*
 * Holds the saved state of one staircase flight for the favourites list and fills it from one of
 * three sources: the live flight settings object, another payload of the same type, or a flat V3
 * archive record. Scalar settings are assigned one by one. The three nested groups are the
 * step-side binding with its left and right connectors, the platform frame binding with one
 * connector, and the step grid. The fill methods never replace these groups; they copy values into
 * the objects this instance already owns, so afterwards no nested object is shared with the
 * source. Each public entry point returns without changes on a null source.
 */
using System.Reflection;
using App.Core;
using App.Utilities;
using WELBETOR.RalreRio.Stairs.Favorites.Archive;
using Stairs.Resources;
using Stairs.Favorites;

namespace WELBETOR.RalreRio.Stairs.Favorites
{
    /// <summary>
    /// Текущая версия полезной нагрузки для хранения данных о текущем маршиде лестницы в закладках 
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class StaircaseFlightFavoriteItemPayload
    {
        #region свойства

        /// <summary>
        /// Вариант построения лестницы - фиксированная ширина или фиксированный размер шага
        /// </summary>
        public bool IsFixedWidth { get; set; } = true;

        /// <summary>
        /// Материал лестницы
        /// </summary>
        public string Material { get; set; } = StringTable.LazyString85();

        /// <summary>
        /// Вариант сторон лестницы
        /// </summary>
        public Scheme Side { get; set; } = Scheme.Beta;

        /// <summary>
        /// Ширина лестницы
        /// </summary>
        public double StairsWidth { get; set; } = 1000;

        /// <summary>
        /// Высота лестницы
        /// </summary>
        public double StairsHeight { get; set; } = 2000;

        /// <summary>
        /// Длина лестницы
        /// </summary>
        public double StairsLength { get; set; } = 3000;

        /// <summary>
        /// Расстояние до стены
        /// </summary>
        public double GapToWall { get; set; }

        /// <summary>
        /// Наличие завальцованного края на ступенях
        /// </summary>
        public bool StepProtection { get; set; }

        /// <summary>
        /// Толщина листа ступени и ригелей лестницы
        /// </summary>
        public int Vs { get; set; }

        /// <summary>
        /// Верхняя обвязка лестницы
        /// </summary>
        public bool TopEdgeBinding { get; set; }

        /// <summary>
        /// Нижняя обвязка лестницы
        /// </summary>
        public bool BottomEdgeBinding { get; set; }

        /// <summary>
        /// Выведение уровней ступеней
        /// </summary>
        public bool AdjustTopLevels { get; set; }

        /// <summary>
        /// Количество подступенков
        /// </summary>
        public double StepsNumber { get; set; } = 11;

        /// <summary>
        /// Диаметр отверстия под опорное крепление для отверстий
        /// </summary>
        public double StepHole { get; set; } = 70;

        /// <summary>
        /// Расстояние совпадающее с центрами винтов на парных стальныхту пенях
        /// </summary>
        public double ScrewSpacing { get; set; } = 150;

        /// <summary>
        /// Расстояние от отверстия под винт до щели под лапку крепления лестницы
        /// </summary>
        public double DistanceScrewWithSlot { get; set; } = 150;
        /// <summary>
        /// Затиновка вдоль ступени
        /// </summary>
        public double UnderCutting { get; set; }

        /// <summary>
        /// Установка ребер жесткости между кожухами
        /// </summary>
        public int Switch { get; set; } = 1;

        /// <summary>
        /// Глубина ступени
        /// </summary>
        public double StepDepth { get; set; } = 270;

        /// <summary>
        /// Ширина ступени
        /// </summary>
        public double StepWidth { get; set; } = 800;

        /// <summary>
        /// Высота уголка для крепления для домкрата устанавливаемой лестницю
        /// </summary>
        public double BearingBarsHeight { get; set; } = 30;

        /// <summary>
        /// Вылет верхней обвязки лестницы
        /// </summary>
        public double TopFramingExtension { get; set; }

        /// <summary>
        /// Вылет нижней обвязки лестницы
        /// </summary>
        public double BottomFramingExtension { get; set; }

        /// <summary>
        /// Высота трубы обвязки маршей лестницы
        /// </summary>
        public double YDirectionSupportVerticalOffset { get; set; }

        /// <summary>
        /// Высота верхней трубы коробки
        /// </summary>
        public double StairsFramingTopVerticalOffset { get; set; }

        /// <summary>
        /// Высота нижней трубы кожуха
        /// </summary>
        public double StairsFramingBottomVerticalOffset { get; set; }

        /// <summary>
        /// Свес ступени
        /// </summary>
        public double Cutlery { get; set; }

        /// <summary>
        /// Оформление ступени
        /// </summary>
        public double Appearance { get; set; }

        /// <summary>
        /// Угол наклона лестницы
        /// </summary>
        public double GradientAngle { get; set; }

        /// <summary>
        /// Задание способа построения лестницы
        /// </summary>
        public Variant LengthMode { get; set; }

        /// <summary>
        /// Длина шага
        /// </summary>
        public double StepSize { get; set; }

        /// <summary>
        /// Выражение высоты лестницы
        /// </summary>
        public string StairsHeightExpression { get; set; } = string.Empty;

        /// <summary>
        /// Выражение длины лестницы
        /// </summary>
        public string StairsLengthExpression { get; set; } = string.Empty;

        /// <summary>
        /// Выражение ширины лестницы
        /// </summary>
        public string StairsWidthExpression { get; set; } = string.Empty;

        /// <summary>
        /// Флаг, указывающий, что данный маршей был загружен из старых закладок
        /// </summary>
        public bool FromOldFavorites { get; set; }

        /// <summary>
        /// Единица измерения длины шага
        /// </summary>
        public string StepSizeDenomination { get; set; } = ResourceStrings.GetString;

        /// <summary>
        /// Тип ступеней лестницы
        /// </summary>
        public Mode StepType { get; set; }

        /// <summary>
        /// Режим построения
        /// </summary>
        public Availability ConstructionMode { get; set; }
        #region переменные привязки со стороны ступени

        /// <summary>
        /// Переменные привязки со сторон ступени
        /// </summary>
        public SidedBindingVarsFavoriteItemPayload StepBindingVars { get; set; } = new SidedBindingVarsFavoriteItemPayload
        {
            LeftConnector = new ConnectorSideVarsFavoriteItemPayload
            {
                Thread = StringTable.LazyString5(),
                StepHoleDiameter = 13,
                TensileStrengthClass = StringTable.LazyString6(),
                InsertBolts = Polarity.High,
                InsertHoles = Polarity.High,
                InsertWashers = Polarity.High
            },
            RightConnector = new ConnectorSideVarsFavoriteItemPayload
            {
                Thread = StringTable.LazyString5(),
                StepHoleDiameter = 13,
                TensileStrengthClass = StringTable.LazyString6(),
                InsertBolts = Polarity.High,
                InsertHoles = Polarity.High,
                InsertWashers = Polarity.High
            }
        };

        #endregion

        #region переменные привязки для нижнего маршия

        /// <summary>
        /// Переменные привязки для нижнего маршия
        /// </summary>
        public StairsGridVariablesFavoriteItemPayload StepGridVariables { get; set; } = new StairsGridVariablesFavoriteItemPayload();

        #endregion

        #region переменные привязки каркаса площадки

        /// <summary>
        /// Переменные привязки каркаса площадки
        /// </summary>
        public BindingVarsWithConnectorFavoriteItemPayload PlatformBindingVars { get; set; } = new BindingVarsWithConnectorFavoriteItemPayload();

        #endregion

        #endregion
        /// <summary>
        /// Обновление данных по ЛИНК-ссылке 
        /// </summary>
        /// <param name="variables">Настройки марша лестницы</param>
        [Obfuscation(Exclude = false)]
        public void ReadFromVariables(StaircaseFavoriteState variables)
        {
            // A null settings object leaves every property at its current value. On a freshly
            // created payload those are the initializer defaults, for example StairsWidth 1000 and
            // StepsNumber 11.
            if (variables == null)
            {
                return;
            }
            // Settings are read in declaration order. Each one returned as a parameter object is
            // unwrapped through its Value. Flags, enums and strings, and the Vs, Switch,
            // Appearance, GradientAngle and StepSize numbers, are stored exactly as returned.
            IsFixedWidth = variables.IsFixedWidth();
            Material = variables.Side();
            Side = variables.FavoriteKind();
            
            // Only the numeric sizes are taken here. The matching expression strings are read
            // separately further down, so the number and its text expression are saved side by
            // side.
            StairsWidth = variables.StairsWidth().Value;
            StairsHeight = variables.StairsHeight().Value;
            StairsLength = variables.StairsLength().Value;

            GapToWall = variables.GapToWall().Value;
            StepProtection = variables.StepProtection();
            // Vs is stored as the integer returned, with no Value unwrapping, unlike the
            // neighbouring dimensions.
            Vs = variables.GridVariableStatus();
            TopEdgeBinding = variables.TopEdgeBinding();
            BottomEdgeBinding = variables.BottomEdgeBinding();
            AdjustTopLevels = variables.AdjustTopLevels();
            StepsNumber = variables.StepsNumber().Value;
            StepHole = variables.StepHole().Value;
            ScrewSpacing = variables.ScrewSpacing().Value;
            DistanceScrewWithSlot = variables.DistanceScrewWithSlot().Value;
            UnderCutting = variables.UnderCutting().Value;
            Switch = variables.Switch();
            StepDepth = variables.StepDepth().Value;
            StepWidth = variables.StepWidth().Value;
            BearingBarsHeight = variables.BearingBarsHeight().Value;
            TopFramingExtension = variables.TopFramingExtension().Value;
            BottomFramingExtension = variables.BottomFramingExtension().Value;
            YDirectionSupportVerticalOffset = variables.YDirectionSupportVerticalOffset().Value;
            StairsFramingTopVerticalOffset = variables.StairsFramingTopVerticalOffset().Value;
            StairsFramingBottomVerticalOffset = variables.StairsFramingBottomVerticalOffset().Value;
            Cutlery = variables.Cutlery().Value;
            Appearance = variables.Tolerance();
            GradientAngle = variables.GradientAngle();
            LengthMode = variables.LengthMode();
            StepSize = variables.StepSize();
            StairsHeightExpression = variables.StairsHeightExpression();
            StairsLengthExpression = variables.StairsLengthExpression();
            StairsWidthExpression = variables.StairsWidthExpression();
            FromOldFavorites = variables.FromOldFavorites();
            StepSizeDenomination = variables.FavoriteKey();
            StepType = variables.StepType();
            ConstructionMode = variables.ConstructionMode();

            #region переменные привязки со одной стороны ступени

            // The base call writes the collar and plate geometry and the connection type into
            // StepBindingVars, which is passed as a BindingVarsBaseFavoriteItemPayload. The two
            // connector calls that follow fill only the bolt, hole, washer, diameter, thread and
            // strength fields of each side.
            FillBindingBase(variables.StepBindingVariables(), StepBindingVars);
            
            // A() feeds the left connector and a() the right one. FillConnector returns silently
            // when either argument is null, so a side with no connector data keeps its earlier
            // values, such as the default hole diameter 13.
            FillConnector(variables.StepBindingVariables().A(), StepBindingVars.LeftConnector);
            FillConnector(variables.StepBindingVariables().a(), StepBindingVars.RightConnector);

            #endregion

            #region переменные привязки каркаса площадки

            // The platform frame uses the same base copy but has a single Connector instead of a
            // left and right pair, so only A() is read here.
            FillBindingBase(variables.PlatformBindingVariables(), PlatformBindingVars);
            FillConnector(variables.PlatformBindingVariables().A(), PlatformBindingVars.Connector);

            #endregion

            #region переменные привязки для маршевой части 

            // The grid group is updated in place through its own Update, which copies eleven rod,
            // spacing and symmetry values and ignores a null source.
            StepGridVariables.Update(variables.StepGridVariables());

            #endregion
        }

        /// <summary>
        /// Копирование данных из другого экземпляра полезной нагрузки
        /// </summary>
        /// <param name="source">Исходный экземпляр полезной нагрузки</param>
        public void CopyFrom(StaircaseFlightFavoriteItemPayload source)
        {
            // A null source is a no-op. Otherwise all work is done by the private AssignFrom, so
            // the null check exists only at this entry point.
            if (source == null)
            {
                return;
            }
            AssignFrom(source);
        }

        /// <summary>
        /// Частичная пересборка данных по ЛИНК-настройкам конструктива ВЕРСИИ 3
        /// </summary>
        /// <param name="source">Настройки лестницы на прямоугольном основании</param>
        [Obfuscation(Exclude = false)]
        public void ReadFromArchive(StraightStairsFavoriteItemPayloadV3 source)
        {
            // V3 archives keep the flight settings directly on the staircase record, so this
            // method reads one whole flight from the root fields of a
            // StraightStairsFavoriteItemPayloadV3. A null record changes nothing.
            if (source == null)
            {
                return;
            }
            
            // The scalar fields are copied in the same order and under the same names as in
            // AssignFrom, so a field added to one list usually needs adding to the other.
            IsFixedWidth = source.IsFixedWidth;
            Material = source.Material;
            Side = source.Side;
            StairsWidth = source.StairsWidth;
            StairsHeight = source.StairsHeight;
            StairsLength = source.StairsLength;

            GapToWall = source.GapToWall;
            StepProtection = source.StepProtection;
            // The archive's VerticalSpacingMode value is stored in Vs.
            Vs = source.VerticalSpacingMode;
            TopEdgeBinding = source.TopEdgeBinding;
            BottomEdgeBinding = source.BottomEdgeBinding;
            AdjustTopLevels = source.AdjustTopLevels;
            StepsNumber = source.StepsNumber;
            StepHole = source.StepHole;
            ScrewSpacing = source.ScrewSpacing;
            DistanceScrewWithSlot = source.DistanceScrewWithSlot;
            UnderCutting = source.UnderCutting;
            Switch = source.Switch;
            StepDepth = source.StepDepth;
            StepWidth = source.StepWidth;
            BearingBarsHeight = source.BearingBarsHeight;
            TopFramingExtension = source.TopFramingExtension;
            BottomFramingExtension = source.BottomFramingExtension;
            YDirectionSupportVerticalOffset = source.YDirectionSupportVerticalOffset;
            StairsFramingTopVerticalOffset = source.StairsFramingTopVerticalOffset;
            StairsFramingBottomVerticalOffset = source.StairsFramingBottomVerticalOffset;
            Cutlery = source.Cutlery;
            Appearance = source.Appearance;
            GradientAngle = source.GradientAngle;
            LengthMode = source.LengthMode;
            StepSize = source.StepSize;
            StairsHeightExpression = source.StairsHeightExpression;
            StairsLengthExpression = source.StairsLengthExpression;
            StairsWidthExpression = source.StairsWidthExpression;
            FromOldFavorites = source.FromOldFavorites;
            StepSizeDenomination = source.StepSizeDenomination;
            StepType = source.StepType;
            ConstructionMode = source.ConstructionMode;
            // A throwaway flight payload carries the three V3 binding groups so that
            // CopyBindingsFrom can be reused. Its object initializer replaces the temporary's
            // default groups with the archive's references. CopyBindingsFrom then copies their
            // values into this instance's own groups, so nothing from the archive object is shared
            // afterwards. For example, if the archive's PlatformBindingVars is null, the temporary
            // property is null too, and this instance's platform group keeps whatever it held
            // before.
            CopyBindingsFrom(new StaircaseFlightFavoriteItemPayload
            {
                StepBindingVars = source.StepBindingVars,
                StepGridVariables = source.StepGridVariables,
                PlatformBindingVars = source.PlatformBindingVars
            });
        }

        /// <summary>
        /// Copies the same field set as ReadFromArchive, then hands the nested groups to
        /// CopyBindingsFrom. Nothing here checks source for null; the check is done by CopyFrom
        /// before calling.
        /// </summary>
        private void AssignFrom(StaircaseFlightFavoriteItemPayload source)
        {
            IsFixedWidth = source.IsFixedWidth;
            Material = source.Material;
            Side = source.Side;
            StairsWidth = source.StairsWidth;
            StairsHeight = source.StairsHeight;
            StairsLength = source.StairsLength;
            GapToWall = source.GapToWall;
            StepProtection = source.StepProtection;
            Vs = source.Vs;
            TopEdgeBinding = source.TopEdgeBinding;
            BottomEdgeBinding = source.BottomEdgeBinding;
            AdjustTopLevels = source.AdjustTopLevels;
            StepsNumber = source.StepsNumber;
            StepHole = source.StepHole;
            ScrewSpacing = source.ScrewSpacing;
            DistanceScrewWithSlot = source.DistanceScrewWithSlot;
            UnderCutting = source.UnderCutting;
            Switch = source.Switch;
            StepDepth = source.StepDepth;
            StepWidth = source.StepWidth;
            BearingBarsHeight = source.BearingBarsHeight;
            TopFramingExtension = source.TopFramingExtension;
            BottomFramingExtension = source.BottomFramingExtension;
            YDirectionSupportVerticalOffset = source.YDirectionSupportVerticalOffset;
            StairsFramingTopVerticalOffset = source.StairsFramingTopVerticalOffset;
            StairsFramingBottomVerticalOffset = source.StairsFramingBottomVerticalOffset;
            Cutlery = source.Cutlery;
            Appearance = source.Appearance;
            GradientAngle = source.GradientAngle;
            LengthMode = source.LengthMode;
            StepSize = source.StepSize;
            StairsHeightExpression = source.StairsHeightExpression;
            StairsLengthExpression = source.StairsLengthExpression;
            StairsWidthExpression = source.StairsWidthExpression;
            FromOldFavorites = source.FromOldFavorites;
            StepSizeDenomination = source.StepSizeDenomination;
            StepType = source.StepType;
            ConstructionMode = source.ConstructionMode;

            // Binding groups are copied value by value rather than by reference, so later edits to
            // the source's groups do not reach this payload.
            CopyBindingsFrom(source);
        }

        /// <summary>
        /// Each of the three groups is handled only when present on the source. An absent group is
        /// skipped, and the matching group here keeps its values instead of being reset. The target
        /// groups are expected to exist, which the property initializers provide on a new instance.
        /// </summary>
        private void CopyBindingsFrom(StaircaseFlightFavoriteItemPayload source)
        {
            if (source.StepBindingVars != null)
            {
                // The nine base fields mirror FillBindingBase. Because they come from a stored
                // payload, they are already plain numbers and need no Value unwrapping.
                StepBindingVars.CollarDistance = source.StepBindingVars.CollarDistance;
                StepBindingVars.CollarThickness = source.StepBindingVars.CollarThickness;
                StepBindingVars.CollarLength = source.StepBindingVars.CollarLength;
                StepBindingVars.PlateAngle = source.StepBindingVars.PlateAngle;
                StepBindingVars.PlateThickness = source.StepBindingVars.PlateThickness;
                StepBindingVars.PlateDistance = source.StepBindingVars.PlateDistance;
                StepBindingVars.PlateHeight = source.StepBindingVars.PlateHeight;
                StepBindingVars.PlateHoleDistance = source.StepBindingVars.PlateHoleDistance;
                StepBindingVars.StepConnection = source.StepBindingVars.StepConnection;
                // Each side is copied through the payload-to-payload overload. Example on a new
                // instance: a source whose LeftConnector has StepHoleDiameter 12.5 and whose
                // RightConnector is null ends with 12.5 on the left and the default 13 still on
                // the right.
                if (source.StepBindingVars.LeftConnector != null)
                {
                    FillConnector(source.StepBindingVars.LeftConnector, StepBindingVars.LeftConnector);
                }
                if (source.StepBindingVars.RightConnector != null)
                {
                    FillConnector(source.StepBindingVars.RightConnector, StepBindingVars.RightConnector);
                }
            }

            if (source.StepGridVariables != null)
            {
                // Delegates to the grid payload's own CopyFrom, which copies the same eleven
                // fields as Update and also ignores null.
                StepGridVariables.CopyFrom(source.StepGridVariables);
            }

            // The platform frame takes the same nine base fields as the step group; its single
            // connector is copied the same way.
            if (source.PlatformBindingVars != null)
            {
                PlatformBindingVars.CollarDistance = source.PlatformBindingVars.CollarDistance;
                PlatformBindingVars.CollarThickness = source.PlatformBindingVars.CollarThickness;
                PlatformBindingVars.CollarLength = source.PlatformBindingVars.CollarLength;
                PlatformBindingVars.PlateAngle = source.PlatformBindingVars.PlateAngle;
                PlatformBindingVars.PlateThickness = source.PlatformBindingVars.PlateThickness;
                PlatformBindingVars.PlateDistance = source.PlatformBindingVars.PlateDistance;
                PlatformBindingVars.PlateHeight = source.PlatformBindingVars.PlateHeight;
                PlatformBindingVars.PlateHoleDistance = source.PlatformBindingVars.PlateHoleDistance;
                PlatformBindingVars.StepConnection = source.PlatformBindingVars.StepConnection;
                if (source.PlatformBindingVars.Connector != null)
                {
                    FillConnector(source.PlatformBindingVars.Connector, PlatformBindingVars.Connector);
                }
            }
        }

        /// <summary>
        /// Заполнение целевых данных из переменных основания привязки
        /// </summary>
        /// <param name="source">Исходные данные переменных основания привязки</param>
        /// <param name="target">Целевые данные переменных основания привязки</param>
        private static void FillBindingBase(ConnectorParameters2 source, BindingVarsBaseFavoriteItemPayload target)
        {
            // Returns without writing anything if either side is null, so a partly missing
            // settings tree leaves the target's earlier geometry in place.
            if (source == null || target == null)
            {
                return;
            }
            // The eight size and angle parameters are read through Value, while StepConnection is
            // copied directly.
            target.CollarDistance = source.CollarDistance.Value;
            target.CollarThickness = source.CollarThickness.Value;
            target.CollarLength = source.CollarLength.Value;
            target.PlateAngle = source.PlateAngle.Value;
            target.PlateThickness = source.PlateThickness.Value;
            target.PlateDistance = source.PlateDistance.Value;
            target.PlateHeight = source.PlateHeight.Value;
            target.PlateHoleDistance = source.PlateHoleDistance.Value;
            target.StepConnection = source.StepConnection;
        }

        /// <summary>
        /// Заполление целевых данных из интерфейса коннектора
        /// </summary>
        /// <param name="source">Исходные данные интерфейса коннектора</param>
        /// <param name="target">Целевые данные интерфейса коннектора</param>
        private static void FillConnector(FastenerOptions source, ConnectorSideVarsFavoriteItemPayload target)
        {
            // Follows the same null rule as FillBindingBase: a null source or target makes the
            // call a no-op.
            if (source == null || target == null)
            {
                return;
            }
            // The three insert flags and the thread and strength strings are copied directly; only
            // the hole diameter is a parameter object that needs Value.
            target.InsertBolts = source.InsertBolts;
            target.InsertWashers = source.InsertWashers;
            target.InsertHoles = source.InsertHoles;
            target.StepHoleDiameter = source.StepHoleDiameter.Value;
            target.Thread = source.Thread;
            target.TensileStrengthClass = source.TensileStrengthClass;
        }

        /// <summary>
        /// Заполление целевых данных из другого исходного экземпляра
        /// </summary>
        /// <param name="source">Исходные данные интерфейса коннектора</param>
        /// <param name="target">Целевые данные интерфейса коннектора</param>
        private static void FillConnector(ConnectorSideVarsFavoriteItemPayload source, ConnectorSideVarsFavoriteItemPayload target)
        {
            // This overload is used when copying between stored payloads. Every field is already a
            // plain value and each assignment is independent, so their order does not matter.
            if (source == null || target == null)
            {
                return;
            }
            target.Thread = source.Thread;
            target.StepHoleDiameter = source.StepHoleDiameter;
            target.TensileStrengthClass = source.TensileStrengthClass;
            target.InsertBolts = source.InsertBolts;
            target.InsertHoles = source.InsertHoles;
            target.InsertWashers = source.InsertWashers;
        }
    }
}
