using App.Core;
using App.Utilities;
using Stairs.Resources;
using Stairs.Favorites;
using WELBETOR.RalreRio.Stairs;

namespace WELBETOR.RalreRio.Stairs.Favorites.Archive
{
    /// <summary>
    /// Полезная нагрузка библиотеки (архивная версия).
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class StraightStairsFavoriteItemPayloadV2
    {
        /// <summary>Расположение лестницы относительно оси Х.</summary>
        public Scheme Side { get; set; }
        /// <summary> Отступ от стены.</summary>
        public double GapToWall { get; set; }
        /// <summary>Защита шага.</summary>
        public bool StepProtection { get; set; }
        /// <summary>
        /// VerticalSpacingMode keeps the int form of the grid variable status, as in version 1.
        /// </summary>
        public int VerticalSpacingMode { get; set; }

        /// <summary>009's migrations copy the grid variable status under the flight payload's name Vs (the flight payload reads VerticalSpacingMode as Vs).</summary>
        [Newtonsoft.Json.JsonIgnore]
        public int Vs { get => VerticalSpacingMode; set => VerticalSpacingMode = value; }
        /// <summary>Привязка внешнего края.</summary>
        public bool TopEdgeBinding { get; set; }
        /// <summary>Привязка внутреннего края.</summary>
        public bool BottomEdgeBinding { get; set; }
        /// <summary>Коррекция верхних уровней.</summary>
        public bool AdjustTopLevels { get; set; }
        /// <summary>Зазор справа.</summary>
        public double RightGap { get; set; }
        /// <summary>Зазор слева.</summary>
        public double LeftGap { get; set; }
        /// <summary>Подрезка.</summary>
        public double UnderCutting { get; set; }
        /// <summary>Вставка верхней площадки</summary>
        public bool InsertTopPlatform { get; set; }
        /// <summary>Вставка нижней площадки</summary>
        public bool InsertBottomPlatform { get; set; }
        /// <summary>Выступ в верхней части</summary>
        public double TopFramingExtension { get; set; }
        /// <summary>Выступ в нижней части</summary>
        public double BottomFramingExtension { get; set; }
        /// <summary>Сдвиг опоры по Y от верхней части каркаса.</summary>
        public double YDirectionSupportVerticalOffset { get; set; }
        /// <summary>Смещение угола стандартного каркаса лестницы по Z от высоты лестницы.</summary>
        public double StairsFramingTopVerticalOffset { get; set; }
        /// <summary>Смещение нижних углов каркаса лестницы от уровня пола.</summary>
        public double StairsFramingBottomVerticalOffset { get; set; }
        /// <summary>Простые приборы</summary>
        public double Cutlery { get; set; }
        /// <summary>
        /// RotationBeamR has no default here, unlike RotationBeamL, which defaults to 180.
        /// </summary>
        public double RotationBeamR { get; set; }
        /// <summary>Внешний вид</summary>
        public double Appearance { get; set; }
        /// <summary>Угол наклона</summary>
        public double GradientAngle { get; set; }
        /// <summary>Тип расчета.</summary>
        public Variant LengthMode { get; set; }
        /// <summary>Шаг проемов сетки.</summary>
        public double StepSize { get; set; }
        /// <summary>
        /// Guid из библиотеки профилей.
        /// </summary>
        public System.Guid LeftBeamProfileGuid { get; set; }
        /// <summary>
        /// Guid из библиотеки профилей.
        /// </summary>
        public System.Guid RightBeamProfileGuid { get; set; }
        /// <summary>
        /// True - данные из старой версии.
        /// </summary>
        public bool FromOldFavorites { get; set; }
        /// <summary>
        /// Тип ступени.
        /// </summary>
        public Mode StepType { get; set; }
        /// <summary>
        /// Равные каркасы.
        /// </summary>
        public bool FramesEqual { get; set; }
        /// <summary>
        /// Режим построения.
        /// </summary>
        public Availability ConstructionMode { get; set; }

        /// <summary>
        /// These defaults match version 1, so data read through either layout starts from the same
        /// values.
        /// </summary>
        public bool IsFixedWidth { get; set; } = true;

        public string LeftBeamMaterial { get; set; } = StringTable.LazyString85();

        public string RightBeamMaterial { get; set; } = StringTable.LazyString85();

        public string Material { get; set; } = StringTable.LazyString85();

        public string TopPlatformMaterial { get; set; } = StringTable.LazyString85();

        public string BottomPlatformMaterial { get; set; } = StringTable.LazyString85();

        public double StairsWidth { get; set; } = 1000;

        public double StairsHeight { get; set; } = 2000;

        public double StairsLength { get; set; } = 3000;

        public double StepsNumber { get; set; } = 11;

        public double StepHole { get; set; } = 70;

        public double ScrewSpacing { get; set; } = 150;

        public double DistanceScrewWithSlot { get; set; } = 150;

        public double TopPlatformParameter { get; set; } = 400;

        public double BottomPlatformParameter { get; set; } = 1000;

        public int Switch { get; set; } = 1;

        public double StepDepth { get; set; } = 270;

        public double StepWidth { get; set; } = 800;

        public double BearingBarsHeight { get; set; } = 30;

        public bool InsertLeftFrame { get; set; } = true;

        public bool InsertRightFrame { get; set; } = true;

        public int StairsLowerPartType { get; set; } = 1;

        /// <summary>
        /// RotationBeamL defaults to 180 while RotationBeamR defaults to 0.
        /// </summary>
        public double RotationBeamL { get; set; } = 180;

        public double Gradient { get; set; } = 170;

        public Stage FrameTypeL { get; set; } = Stage.One;

        public Stage FrameTypeR { get; set; } = Stage.One;

        public Step InsertPoint { get; set; } = Step.Step3;

        // Высота лестницы (Выражение)
        public string StairsHeightExpression { get; set; } = StringTable.LazyString53();

        // Длина лестницы (Выражение)
        public string StairsLengthExpression { get; set; } = StringTable.LazyString53();

        // Ширина лестницы (Выражение)
        public string StairsWidthExpression { get; set; } = StringTable.LazyString53();

        // Знаменатель размера шага (Выражение)
        public string StepSizeDenomination { get; set; } = ResourceStrings.GetString;

        // Привязка ступеней
        public SidedBindingVarsFavoriteItemPayload StepBindingVars { get; set; } = new SidedBindingVarsFavoriteItemPayload
        {
            LeftConnector = new ConnectorSideVarsFavoriteItemPayload()
            {
                Thread = StringTable.LazyString5(),
                StepHoleDiameter = 13,
                TensileStrengthClass = StringTable.LazyString6(),
                InsertBolts = Polarity.High,
                InsertHoles = Polarity.High,
                InsertWashers = Polarity.High,
            },
            RightConnector = new ConnectorSideVarsFavoriteItemPayload()
            {
                Thread = StringTable.LazyString5(),
                StepHoleDiameter = 13,
                TensileStrengthClass = StringTable.LazyString6(),
                InsertBolts = Polarity.High,
                InsertHoles = Polarity.High,
                InsertWashers = Polarity.High,
            },
        };

        // Шаблоны сетки ступень.
        public StairsGridVariablesFavoriteItemPayload StepGridVariables { get; set; } = new StairsGridVariablesFavoriteItemPayload();

        // Привязка площадок
        public BindingVarsWithConnectorFavoriteItemPayload PlatformBindingVars { get; set; } = new BindingVarsWithConnectorFavoriteItemPayload();

        // Шаблоны сетки площадки
        public StairsGridVariablesFavoriteItemPayload PlatformGridVariables { get; set; } = new StairsGridVariablesFavoriteItemPayload();
    }
}
