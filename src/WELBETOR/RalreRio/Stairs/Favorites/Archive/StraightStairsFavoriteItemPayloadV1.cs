/*
 * Holds one saved straight-staircase favourite in the archived first layout, as flat settable
 * properties a JSON serializer can round-trip; Vs is JsonIgnore, so only VerticalSpacingMode
 * carries that value. LoadFromSource copies a live StraightStairs model into the payload:
 * model-wide settings come from the model itself, while every per-flight setting is read from the
 * first entry of StairCases, so later flights are not captured. Property initializers give a new
 * payload its starting values, and any property LoadFromSource does not assign, such as
 * FromOldFavorites or Thread, keeps its default or deserialized value.
 */
using System;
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
    public class StraightStairsFavoriteItemPayloadV1
    {
        /// <summary>Расположение лестницы относительно оси Х.</summary>
        public Scheme Side { get; set; }
        /// <summary> Отступ от стены.</summary>
        public double GapToWall { get; set; }
        /// <summary>Защита шага.</summary>
        public bool StepProtection { get; set; }
        /// <summary>
        /// Stored value behind the Vs alias; because Vs is JsonIgnore, serialized payloads carry
        /// only this name, and reading or writing Vs changes this same value.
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
        /// <summary>Резьба</summary>
        public double Thread { get; set; }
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
        /// Unlike RotationBeamL, this has no initializer, so it is 0 on a new payload and on stored
        /// text that lacks it.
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
        public Guid LeftBeamProfileGuid { get; set; }
        /// <summary>
        /// Guid из библиотеки профилей.
        /// </summary>
        public Guid RightBeamProfileGuid { get; set; }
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
        /// Установка значений в полезную нагрузку согласно модели лестницы.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false)]
        public void LoadFromSource(StraightStairs model)
        {
            // Each model.StairCases.First() call reads the first flight again; Enumerable.First
            // throws InvalidOperationException when StairCases is empty, so the model must hold at
            // least one flight before this runs.
            this.IsFixedWidth = model.StairCases.First().IsFixedWidth();
            this.LeftBeamMaterial = model.LeftMaterialName;
            this.RightBeamMaterial = model.RightMaterialName;
            // Material is the first flight's Side() value, while the Side property below comes
            // from the model's LowerPartKind, not from the flight.
            this.Material = model.StairCases.First().Side();
            // Top platform settings are read from FirstLeftPlatform and bottom ones from
            // FirstRightPlatform; both must be non-null, or the member access throws
            // NullReferenceException.
            this.TopPlatformMaterial = model.FirstLeftPlatform.Material;
            this.BottomPlatformMaterial = model.FirstRightPlatform.Material;
            this.Side = model.LowerPartKind;
            // Only the current numeric Value of each parameter is kept here; the expressions
            // behind width, height and length are stored separately as strings further down, so
            // both forms are saved.
            this.StairsWidth = model.StairCases.First().StairsWidth().Value;
            this.StairsHeight = model.StairCases.First().StairsHeight().Value;
            this.StairsLength = model.StairCases.First().StairsLength().Value;
            this.GapToWall = model.StairCases.First().GapToWall().Value;
            this.StepProtection = model.StairCases.First().StepProtection();
            // The flight's grid variable status is stored as an int without conversion; it is the
            // same value later exposed as Vs.
            this.VerticalSpacingMode = model.StairCases.First().GridVariableStatus();
            this.TopEdgeBinding = model.StairCases.First().TopEdgeBinding();//Привязка внешнего края
            this.BottomEdgeBinding = model.StairCases.First().BottomEdgeBinding();// привязка внутреннего края
            // Коррекция верхних уровней
            this.AdjustTopLevels = model.StairCases.First().AdjustTopLevels();
            // The step count goes into a double property, copied straight from the parameter
            // Value; a new payload starts at 11.
            this.StepsNumber = model.StairCases.First().StepsNumber().Value;
            this.StepHole = model.StairCases.First().StepHole().Value;
            this.ScrewSpacing = model.StairCases.First().ScrewSpacing().Value;
            // Отступ винта от слота
            this.DistanceScrewWithSlot = model.StairCases.First().DistanceScrewWithSlot().Value;
            // RightGap is filled from LeftFrame and LeftGap from RightFrame; code that writes
            // these back to a model must use the same pairing to restore the same gaps.
            this.RightGap = model.LeftFrame.Value;
            this.LeftGap = model.RightFrame.Value;
            // Подрезка
            this.UnderCutting = model.StairCases.First().UnderCutting().Value;
            // Верх
            this.TopPlatformParameter = model.FirstLeftPlatform.Length.Value;
            //низ
            this.BottomPlatformParameter = model.FirstRightPlatform.Length.Value;
            // Switch is stored as a plain int taken from the first flight; a new payload starts at
            // 1.
            this.Switch = model.StairCases.First().Switch();
            this.StepDepth = model.StairCases.First().StepDepth().Value;
            this.StepWidth = model.StairCases.First().StepWidth().Value;
            //Высота несущих стержней
            this.BearingBarsHeight = model.StairCases.First().BearingBarsHeight().Value;
            // Insert flags for the top and bottom platforms come from each platform's IsMirrored
            // value, paired like their materials: left platform is top, right platform is bottom.
            this.InsertTopPlatform = model.FirstLeftPlatform.IsMirrored;
            this.InsertBottomPlatform = model.FirstRightPlatform.IsMirrored;
            // Frame insert flags and the lower-part type are model-wide settings, not read from
            // any flight.
            this.InsertLeftFrame = model.IsLeftEnabled;
            this.InsertRightFrame = model.IsRightEnabled;
            this.StairsLowerPartType = model.StepCount;
            // Выступ в верхней части
            this.TopFramingExtension = model.StairCases.First().TopFramingExtension().Value;
            // Выступ в нижней части
            this.BottomFramingExtension = model.StairCases.First().BottomFramingExtension().Value;
            // Сдвиг опоры по Y от верхней части каркаса.
            this.YDirectionSupportVerticalOffset = model.StairCases.First().YDirectionSupportVerticalOffset().Value;
            // Смещение верхних углов каркаса лестницы
            this.StairsFramingTopVerticalOffset = model.StairCases.First().StairsFramingTopVerticalOffset().Value;
            // Смещение нижних углов каркаса лестницы
            this.StairsFramingBottomVerticalOffset = model.StairCases.First().StairsFramingBottomVerticalOffset().Value;
            // Простые приборы
            this.Cutlery = model.StairCases.First().Cutlery().Value;
            // The same cross pairing as the gaps applies: RotationBeamR reads LeftRotation and
            // RotationBeamL reads RightRotation.
            this.RotationBeamR = model.LeftRotation.Value;
            this.RotationBeamL = model.RightRotation.Value;
            // Appearance takes the flight's Tolerance() value, so the property name and its source
            // differ; readers of this payload must map it back to Tolerance.
            this.Appearance = model.StairCases.First().Tolerance();
            // Gradient keeps the model-level parameter Value, while GradientAngle below comes from
            // the first flight; both are saved, and a new payload starts with Gradient at 170.
            this.Gradient = model.Gradient.Value;
            // Угол наклона
            this.GradientAngle = model.StairCases.First().GradientAngle();
            //Тип левого профиля
            this.FrameTypeL = model.LeftBeamKind;
            //Тип правого профиля
            this.FrameTypeR = model.RightBeamKind;
            //Тип расчета
            this.LengthMode = model.StairCases.First().LengthMode();
            //Шаг проемов сетки
            this.StepSize = model.StairCases.First().StepSize();
            //Профиль слева
            this.LeftBeamProfileGuid = model.LeftProfileGuid;
            //Профиль справа
            this.RightBeamProfileGuid = model.RightProfileGuid;
            // InsertPoint takes the model's StairsKind; a new payload starts at Step.Step3.
            this.InsertPoint = model.StairsKind;
            // Высота лестницы (Выражение)
            this.StairsHeightExpression = model.StairCases.First().StairsHeightExpression();
            // Длина лестницы (Выражение)
            this.StairsLengthExpression = model.StairCases.First().StairsLengthExpression();
            // Ширина лестницы (Выражение)
            this.StairsWidthExpression = model.StairCases.First().StairsWidthExpression();
            // Знаменатель размера шага (Выражение)
            this.StepSizeDenomination = model.StairCases.First().FavoriteKey();
            // StepBindingVariables() is cast to ConnectorParameters2 to reach CollarDistance and
            // StepConnection; the cast throws InvalidCastException if another type is returned,
            // and the call is repeated for every field, so it must give the same settings each
            // time.
            this.StepBindingVars.CollarDistance = ((ConnectorParameters2)model.StairCases.First().StepBindingVariables()).CollarDistance.Value;
            this.StepBindingVars.CollarDistance = ((ConnectorParameters2)model.StairCases.First().StepBindingVariables()).CollarDistance.Value;
            // Only collar, plate and StepConnection values are copied for steps; Thread,
            // StepHoleDiameter, TensileStrengthClass and the three insert flags of StepBindingVars
            // are never assigned here, so they keep the initializer defaults, for example hole
            // diameter 13 and each insert flag Polarity.High.
            this.StepBindingVars.CollarThickness = model.StairCases.First().StepBindingVariables().CollarThickness.Value;
            this.StepBindingVars.CollarLength = model.StairCases.First().StepBindingVariables().CollarLength.Value;
            this.StepBindingVars.PlateAngle = model.StairCases.First().StepBindingVariables().PlateAngle.Value;
            this.StepBindingVars.PlateThickness = model.StairCases.First().StepBindingVariables().PlateThickness.Value;
            this.StepBindingVars.PlateDistance = model.StairCases.First().StepBindingVariables().PlateDistance.Value;
            this.StepBindingVars.PlateHeight = model.StairCases.First().StepBindingVariables().PlateHeight.Value;
            this.StepBindingVars.PlateHoleDistance = model.StairCases.First().StepBindingVariables().PlateHoleDistance.Value;
            this.StepBindingVars.StepConnection = ((ConnectorParameters2)model.StairCases.First().StepBindingVariables()).StepConnection;
            // Шаблоны сетки ступень.
            this.StepGridVariables.EdgeRodThickness = model.StairCases.First().StepGridVariables().BVk.Value;
            // Each BV-named member maps to one named grid field; the platform grid block below
            // uses the identical mapping, so a change to one mapping should be made in both.
            this.StepGridVariables.FillRodDistance = model.StairCases.First().StepGridVariables().BVl.Value;
            this.StepGridVariables.FillRodsSymmetry = model.StairCases.First().StepGridVariables().BVn;
            this.StepGridVariables.FillRodThickness = model.StairCases.First().StepGridVariables().BVK.Value;
            this.StepGridVariables.GridAsTexture = model.StairCases.First().StepGridVariables().BVm;
            this.StepGridVariables.GridHeight = model.StairCases.First().StepGridVariables().BVM.Value;
            this.StepGridVariables.MainRodDistance = model.StairCases.First().StepGridVariables().BVL.Value;
            this.StepGridVariables.MainRodsSymmetry = model.StairCases.First().StepGridVariables().BVN;
            this.StepGridVariables.MainRodThickness = model.StairCases.First().StepGridVariables().BVj.Value;
            this.StepGridVariables.MeshRotate90 = model.StairCases.First().StepGridVariables().BVo;
            this.StepGridVariables.MeshSymbol = model.StairCases.First().StepGridVariables().BVO;
            // Platform binding settings come from the first flight's PlatformBindingVariables(),
            // not from a model-level object, unlike the platform grid settings.
            this.PlatformBindingVars.CollarDistance = model.StairCases.First().PlatformBindingVariables().CollarDistance.Value;
            this.PlatformBindingVars.CollarDistance = model.StairCases.First().PlatformBindingVariables().CollarDistance.Value;
            this.PlatformBindingVars.CollarThickness = model.StairCases.First().PlatformBindingVariables().CollarThickness.Value;
            this.PlatformBindingVars.CollarLength = model.StairCases.First().PlatformBindingVariables().CollarLength.Value;
            // Unlike the step block, the platform block also copies the fastener fields, reached
            // through A(), so PlatformBindingVars stores them from the model rather than keeping
            // defaults.
            this.PlatformBindingVars.InsertBolts = model.StairCases.First().PlatformBindingVariables().A().InsertBolts;
            this.PlatformBindingVars.InsertWashers = model.StairCases.First().PlatformBindingVariables().A().InsertWashers;
            this.PlatformBindingVars.InsertHoles = model.StairCases.First().PlatformBindingVariables().A().InsertHoles;
            this.PlatformBindingVars.PlateAngle = model.StairCases.First().PlatformBindingVariables().PlateAngle.Value;
            this.PlatformBindingVars.PlateThickness = model.StairCases.First().PlatformBindingVariables().PlateThickness.Value;
            this.PlatformBindingVars.PlateDistance = model.StairCases.First().PlatformBindingVariables().PlateDistance.Value;
            this.PlatformBindingVars.PlateHeight = model.StairCases.First().PlatformBindingVariables().PlateHeight.Value;
            this.PlatformBindingVars.PlateHoleDistance = model.StairCases.First().PlatformBindingVariables().PlateHoleDistance.Value;
            // As in the step block, StepConnection needs the ConnectorParameters2 cast; the other
            // plate and collar values are reachable without it.
            this.PlatformBindingVars.StepConnection = ((ConnectorParameters2)model.StairCases.First().PlatformBindingVariables()).StepConnection;
            this.PlatformBindingVars.StepHoleDiameter = model.StairCases.First().PlatformBindingVariables().A().StepHoleDiameter.Value;
            this.PlatformBindingVars.Thread = model.StairCases.First().PlatformBindingVariables().A().Thread;
            this.PlatformBindingVars.TensileStrengthClass = model.StairCases.First().PlatformBindingVariables().A().TensileStrengthClass;
            // Шаблоны сетки площадки
            this.PlatformGridVariables.EdgeRodThickness = model.GridVariables.BVk.Value;
            this.PlatformGridVariables.FillRodDistance = model.GridVariables.BVl.Value;
            this.PlatformGridVariables.FillRodsSymmetry = model.GridVariables.BVn;
            this.PlatformGridVariables.FillRodThickness = model.GridVariables.BVK.Value;
            this.PlatformGridVariables.GridAsTexture = model.GridVariables.BVm;
            this.PlatformGridVariables.GridHeight = model.GridVariables.BVM.Value;
            this.PlatformGridVariables.MainRodDistance = model.GridVariables.BVL.Value;
            this.PlatformGridVariables.MainRodsSymmetry = model.GridVariables.BVN;
            this.PlatformGridVariables.MainRodThickness = model.GridVariables.BVj.Value;
            this.PlatformGridVariables.MeshRotate90 = model.GridVariables.BVo;
            this.PlatformGridVariables.MeshSymbol = model.GridVariables.BVO;
            // Тип ступени.
            this.StepType = model.StairCases.First().StepType();
            this.FramesEqual = model.FramesEqual;
            this.ConstructionMode = model.StairCases.First().ConstructionMode();
        }

        /// <summary>
        /// Initializers give a new payload its defaults; Newtonsoft.Json constructs the object
        /// before setting the properties present in the stored text, so any property missing from
        /// that text keeps these values.
        /// </summary>
        public bool IsFixedWidth { get; set; } = true;

        /// <summary>
        /// All five material names start from the same StringTable entry.
        /// </summary>
        public string LeftBeamMaterial { get; set; } = StringTable.LazyString85();

        public string RightBeamMaterial { get; set; } = StringTable.LazyString85();

        public string Material { get; set; } = StringTable.LazyString85();

        public string TopPlatformMaterial { get; set; } = StringTable.LazyString85();

        public string BottomPlatformMaterial { get; set; } = StringTable.LazyString85();

        /// <summary>
        /// A new payload starts with width 1000, height 2000 and length 3000 until LoadFromSource
        /// overwrites them.
        /// </summary>
        public double StairsWidth { get; set; } = 1000;

        public double StairsHeight { get; set; } = 2000;

        public double StairsLength { get; set; } = 3000;

        public double StepsNumber { get; set; } = 11;

        public double StepHole { get; set; } = 70;

        public double ScrewSpacing { get; set; } = 150;

        public double DistanceScrewWithSlot { get; set; } = 150;

        /// <summary>
        /// Default platform lengths are 400 for the top platform and 1000 for the bottom one; the
        /// V3 payload uses the same numbers for its Primary and Secondary platform entries.
        /// </summary>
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
        public BindingVarsFavoriteItemPayloadV1 StepBindingVars { get; set; } = new BindingVarsFavoriteItemPayloadV1()
        {
            Thread = StringTable.LazyString5(),
            StepHoleDiameter = 13,
            TensileStrengthClass = StringTable.LazyString6(),
            InsertBolts = Polarity.High,
            InsertHoles = Polarity.High,
            InsertWashers = Polarity.High,

        };

        // Шаблоны сетки ступень.
        public StairsGridVariablesFavoriteItemPayload StepGridVariables { get; set; } = new StairsGridVariablesFavoriteItemPayload();

        // Привязка площадок
        public BindingVarsFavoriteItemPayloadV1 PlatformBindingVars { get; set; } = new BindingVarsFavoriteItemPayloadV1();

        // Шаблоны сетки площадки
        public StairsGridVariablesFavoriteItemPayload PlatformGridVariables { get; set; } = new StairsGridVariablesFavoriteItemPayload();
    }
}
