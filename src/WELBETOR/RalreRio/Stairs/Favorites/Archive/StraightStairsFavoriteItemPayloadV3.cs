using System.Collections.Generic;
using System.Linq;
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
    public class StraightStairsFavoriteItemPayloadV3
    {
        #region parameters

        /// <summary>Расположение лестницы относительно оси Х.</summary>
        public Scheme Side { get; set; }
        /// <summary> Отступ от стены.</summary>
        public double GapToWall { get; set; }
        /// <summary>Защита шага.</summary>
        public bool StepProtection { get; set; }
        /// <summary>
        /// VerticalSpacingMode is never filled by LoadFromSource in this version, so it keeps its
        /// stored or default value.
        /// </summary>
        public int VerticalSpacingMode { get; set; }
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
        /// RotationBeamR is filled from the left rotation in LoadFromSource.
        /// </summary>
        public double RotationBeamR { get; set; }
        /// <summary>Внешний вид</summary>
        public double Appearance { get; set; }
        /// <summary>Угол наклона</summary>
        public double GradientAngle { get; set; }

        /// <summary>
        /// Автоматический расчет высоты проступи.
        /// </summary>
        public bool IsAutomaticRiserHeightCalculation { get; set; }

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
        /// The flat fields keep the version 1 and 2 defaults, so data read through any of the three
        /// layouts starts from the same values.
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
        #endregion

        #region cases

        /// <summary>
        /// By default the list holds one empty flight, so a payload without stored flights still
        /// has a first flight.
        /// </summary>
        // The saved list replaces the default one when the favourites store reads it (appended to it, a saved flight would come back twice).
        [Newtonsoft.Json.JsonProperty(ObjectCreationHandling = Newtonsoft.Json.ObjectCreationHandling.Replace)]
        public List<StaircaseFlightFavoriteItemPayload> StairsCases { get; set; } = new List<StaircaseFlightFavoriteItemPayload>() { new StaircaseFlightFavoriteItemPayload() };

        /// <summary>
        /// The default platforms are one Primary of length 400 and one Secondary of length 1000,
        /// neither inserted; these match the flat defaults TopPlatformParameter 400 and
        /// BottomPlatformParameter 1000.
        /// </summary>
        // The saved list replaces the default one when the favourites store reads it (appended to it, a saved flight would come back twice).
        [Newtonsoft.Json.JsonProperty(ObjectCreationHandling = Newtonsoft.Json.ObjectCreationHandling.Replace)]
        public List<StaircasePlatformFavoriteItemPayload> Platforms { get; set; } = new List<StaircasePlatformFavoriteItemPayload>() {
            new StaircasePlatformFavoriteItemPayload() {Type = Tier.Primary, Length = 400, Insert = false },
            new StaircasePlatformFavoriteItemPayload() {Type = Tier.Secondary, Length = 1000, Insert = false } };
        #endregion

        #region filling

        /// <summary>
        /// Установка значений в полезную нагрузку согласно модели лестницы.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false)]
        public void LoadFromSource(StraightStairs model)
        {
            // Unlike version 1, this reads almost nothing through the first staircase; the
            // per-flight values go into StairsCases below.
            InsertLeftFrame = model.IsLeftEnabled;
            InsertRightFrame = model.IsRightEnabled;
            StairsLowerPartType = model.StepCount;
            InsertPoint = model.StairsKind;
            LeftBeamMaterial = model.LeftMaterialName;
            RightBeamMaterial = model.RightMaterialName;
            Side = model.LowerPartKind;
            // Правый зазор
            RightGap = model.LeftFrame.Value;
            LeftGap = model.RightFrame.Value;
            // Профиль слева
            LeftBeamProfileGuid = model.LeftProfileGuid;
            // Профиль справа
            RightBeamProfileGuid = model.RightProfileGuid;
            // Gradient goes through the value converter here, while version 1 reads the raw Value.
            Gradient = global::App.Controls.ParameterExtensions.GetDoubleValue(model.Gradient);


            // The rotations are crossed as in version 1.
            RotationBeamL = model.RightRotation.Value;
            RotationBeamR = model.LeftRotation.Value;

            FramesEqual = model.FramesEqual;

            IsAutomaticRiserHeightCalculation = model.IsAutoRiserHeight;

            // Настройки сетки
            PlatformGridVariables.Update(model.GridVariables);
            // Лестничные марши.
            StairsCases = model.StairCases.Select(f =>
            {
                // Each model flight gets a new payload, so the default single flight is replaced
                // and an empty model gives an empty list.
                var payload = new StaircaseFlightFavoriteItemPayload();
                payload.ReadFromVariables(f);
                return payload;
            }).ToList();
            // Чистим "платформы", ниже восстановим из модели.
            if (Platforms == null)
                Platforms = new List<StaircasePlatformFavoriteItemPayload>();
            else
                Platforms.Clear();
            // Площадки
            foreach (var item in model.Platforms)
            {
                // Platforms are added in model order; nothing filters them by tier.
                var payload = new StaircasePlatformFavoriteItemPayload();
                payload.ReadFromVariables(item);
                Platforms.Add(payload);
            }

            // "Первичные данные" (материал и положение марша)
            var firstCase = StairsCases.FirstOrDefault();
            // With no flights, Material and Side keep their earlier values; Side was already set
            // from the lower-part kind above.
            if (firstCase != null)
            {
                Material = firstCase.Material;
                Side = firstCase.Side;
            }

            // Only the first platform of each tier feeds the flat top and bottom fields; with
            // none, those fields keep their earlier values.
            var topPlatform = model.Platforms.FirstOrDefault(p => p.Insert == Tier.Primary);
            var bottomPlatform = model.Platforms.FirstOrDefault(p => p.Insert == Tier.Secondary);
            if (topPlatform != null)
            {
                TopPlatformMaterial = topPlatform.Material;
                TopPlatformParameter = topPlatform.Length.Value;
                InsertTopPlatform = topPlatform.IsMirrored;
            }

            if (bottomPlatform != null)
            {
                BottomPlatformMaterial = bottomPlatform.Material;
                BottomPlatformParameter = bottomPlatform.Length.Value;
                InsertBottomPlatform = bottomPlatform.IsMirrored;
            }
        }

        /// <summary>
        /// Copies the collar and plate sizes and the connection type shared by both binding payload
        /// kinds.
        /// </summary>
        private void FillBindingBase(ConnectorParameters2 source, BindingVarsBaseFavoriteItemPayload target)
        {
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
        /// Copies fastener choices and thread data for one connector side.
        /// </summary>
        private void FillConnector(FastenerOptions source, ConnectorSideVarsFavoriteItemPayload target)
        {
            target.InsertBolts = source.InsertBolts;
            target.InsertWashers = source.InsertWashers;
            target.InsertHoles = source.InsertHoles;
            target.StepHoleDiameter = source.StepHoleDiameter.Value;
            target.Thread = source.Thread;
            target.TensileStrengthClass = source.TensileStrengthClass;
        }
        #endregion
    }
}
