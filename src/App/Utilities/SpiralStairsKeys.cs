/*
 * Collects, in one static class, the fixed texts and numbers used to name and look up spiral-stair
 * data: stored-id keys and their numbered format patterns, model parameter and connector names,
 * profile and grid settings, and a few default dimensions, plus small stateless helpers that
 * derive lengths and names from them. The const members are compiled into each caller, so changing
 * one means rebuilding the code that uses it. The static readonly members are built from
 * StringTable, ProductKeys and App.Config.TextValues when the type is initialized, no later than
 * the first read of one of them. The numeric helpers share one rule: a value at or below 0.000001
 * counts as absent and is replaced by a default or yields zero, and since no member keeps mutable
 * state, calls need no particular order.
 */
using System;
using D;
using E;
using Stairs.Resources;

namespace App.Utilities

{
    /// <summary>
    /// Static, so it cannot be instantiated; everything here is reached through the type name.
    /// </summary>
    public static class SpiralStairsKeys
    {
        /// <summary>
        /// These three keys are plain names with no placeholder, so they are used as written rather
        /// than formatted with an index.
        /// </summary>
        public const string MainFragmentGuidKey = "spiral_stairs_main_fragment_guid"; 
        public const string OperationParentIdKey = "spiral_stairs_operation_parent_id";
        public const string FolderKey = "spiral_stairs_folder";

        /// <summary>
        /// Unlike its neighbours, this key has no spiral_stairs_ prefix, so a search for keys
        /// starting with that prefix will not find it.
        /// </summary>
        public const string StabGuidKey = "stab_guid";

        /// <summary>
        /// Each ...Format carries a single {0} placeholder for composite formatting, for example
        /// string.Format(StepIdFormat, 3) gives "spiral_stairs_step_id_3". Changing any text here
        /// changes every id built from it.
        /// </summary>
        public const string StepIdFormat = "spiral_stairs_step_id_{0}";
        public const string PlatformIdFormat = "spiral_stairs_platform_id_{0}";
        public const string OriginalCentralBeamIdFormat = "spiral_stairs_original_central_beam_id_{0}";
        public const string FinalCentralBeamIdFormat = "spiral_stairs_final_central_beam_id_{0}";
        public const string StepInsideSmallPartIdFormat = "spiral_stairs_step_inside_small_part_id_{0}";
        public const string PlatformInsideSmallPartIdFormat = "spiral_stairs_platform_inside_small_part_id_{0}";
        public const string RailingFirstStepMainIdFormat = "spiral_stairs_raillings_first_step_main_id_{0}";
        public const string RailingStepsMainIdFormat = "spiral_stairs_raillings_steps_main_id_{0}";
        public const string RailingFirstStepPartIdFormat = "spiral_stairs_raillings_first_step_part_id_{0}";
        public const string RailingStepsPartIdFormat = "spiral_stairs_raillings_steps_part_id_{0}";
        public const string RailingStepFillPartIdFormat = "spiral_stairs_raillings_step_fill_part_id_{0}";
        public const string RailingStepSmallPartIdFormat = "spiral_stairs_raillings_step_small_part_id_{0}";
        public const string RailingPlatformMainIdFormat = "spiral_stairs_raillings_platform_main_id_{0}";
        public const string RailingPlatformPartIdFormat = "spiral_stairs_raillings_platform_part_id_{0}";
        public const string RailingPlatformFillIdFormat = "spiral_stairs_raillings_platform_fill_id_{0}";
        public const string RailingPlatformSmallPartIdFormat = "spiral_stairs_raillings_platform_small_part_id_{0}";

        /// <summary>
        /// Each ...Key is its matching ...Format text without the trailing "_{0}", so a formatted
        /// id such as "spiral_stairs_step_id_3" begins with StepIdKey followed by an underscore.
        /// </summary>
        public const string StepIdKey = "spiral_stairs_step_id";
        public const string PlatformIdKey = "spiral_stairs_platform_id";
        public const string OriginalCentralBeamIdKey = "spiral_stairs_original_central_beam_id";
        public const string FinalCentralBeamIdKey = "spiral_stairs_final_central_beam_id";
        public const string StepInsideSmallPartIdKey = "spiral_stairs_step_inside_small_part_id";
        public const string PlatformInsideSmallPartIdKey = "spiral_stairs_platform_inside_small_part_id";
        public const string RailingFirstStepMainIdKey = "spiral_stairs_raillings_first_step_main_id";
        public const string RailingStepsMainIdKey = "spiral_stairs_raillings_steps_main_id";
        public const string RailingFirstStepPartIdKey = "spiral_stairs_raillings_first_step_part_id";
        public const string RailingStepsPartIdKey = "spiral_stairs_raillings_steps_part_id";
        public const string RailingStepFillPartIdKey = "spiral_stairs_raillings_step_fill_part_id";
        public const string RailingStepSmallPartIdKey = "spiral_stairs_raillings_step_small_part_id";
        public const string RailingPlatformMainIdKey = "spiral_stairs_raillings_platform_main_id";
        public const string RailingPlatformPartIdKey = "spiral_stairs_raillings_platform_part_id";
        public const string RailingPlatformFillIdKey = "spiral_stairs_raillings_platform_fill_id";
        public const string RailingPlatformSmallPartIdKey = "spiral_stairs_raillings_platform_small_part_id";

        // Parameter Namen
        public const string InsertMode = "Insert";
        public const string ConnectorSpindle = "Connector_Spindle";
        /// <summary>
        /// This pattern opens a parenthesis and never closes it, so it can only match the start or
        /// a part of a longer name, never a whole name.
        /// </summary>
        public const string ArrayByParamPattern = "ArrayByParam_2(#1,";
        public const string ConnectorStepTop = "Connector_StepTop";
        /// <summary>
        /// The text of InsertMode, "Insert", occurs inside this name and inside
        /// ConnectorPlatformInsertType1, ConnectorPostInsert, InsertHandrailKey and
        /// InsertPositionParam, so a substring test for InsertMode matches all of them as well.
        /// </summary>
        public const string ConnectorStepInsert = "Connector_Step[Insert]";
        public const string ConnectorPlatformInsertType1 = "Connector_Platform[Insert]_Type1";
        public const string ConnectorSpiralHandrail = "Connector_SpiralHandrail";
        public const string ConnectorPostInsert = "Connector_Post[Insert]";
        public const string ConnectorPostProfile = "Connector_PostProfile";
        public const string ConnectorBracketStraight = "Connector_BracketStraight";
        public const string ConnectorBracketBended = "Connector_BracketBended";
        public const string BracketBendedName = "BracketBended";
        public const string CoreRadiusName = "CoreRadius";
        public const string PlatformHandrailEndOffsetName = "PlatformHandrailEndOffset";
        /// <summary>
        /// ClampedSumWithDefault writes 50 as a literal default instead of using this constant, so
        /// changing the value here does not change that method.
        /// </summary>
        public const double DefaultOffset50 = 50;

        public const string ConnectorBoltStep = "Connector_BoltStep";
        public const string ConnectorBoltHandrail = "Connector_BoltHandrail";
        public const string ConnectorBoltPost = "Connector_BoltPost";
        /// <summary>
        /// Same text as InsertMode, so comparing against either gives the same result.
        /// </summary>
        public const string InsertKey = "Insert";
        public const string LksStart = "LKS_START";
        /// <summary>
        /// LksEnd and LksEndMarker hold the same text, so either can be used in a comparison with
        /// the same outcome.
        /// </summary>
        public const string LksEnd = "LKS_ENDE";
        public const string LksEndMarker = "LKS_ENDE";
        public const string InsertHandrailKey = "InsertHandrail";
        public const string LcsZero = "LCS_0";
        public const string LcsOne = "LCS_1";
        /// <summary>
        /// "_CW" does not occur inside "_CCW" (that holds "_C" followed by "CW"), so a substring
        /// test for the clockwise suffix does not also match the counter-clockwise one.
        /// </summary>
        public const string CounterClockwiseSuffix = "_CCW";
        public const string ClockwiseSuffix = "_CW";
        public const string LeftP3Suffix = "_Left_P3";
        public const string RightP3Suffix = "_Right_P3";
        /// <summary>
        /// Like ArrayByParamPattern, these three patterns stop after "(#1" without a closing
        /// parenthesis, so they only fit as a prefix or part of a longer name.
        /// </summary>
        public const string LinearArray2Pattern = "LinearArray_2(#1";
        public const string LinearArray1Pattern = "LinearArray_1(#1";
        public const string LinearArray3Pattern = "LinearArray_3(#1";
        public const string HeightParam = "Height";
        public const string OuterDiameterParam = "OuterDiameter";
        public const string StepCountParam = "StepCount";
        public const string OverhangBackParam = "OverhangBack";
        public const string OverhangFrontParam = "OverhangFront";
        /// <summary>
        /// The leading "$" is part of the name, as in the other "$"-prefixed names below, and must
        /// be kept when looking the name up.
        /// </summary>
        public const string DirectionParam = "$Direction";
        public const string InsertPositionParam = "InsertPosition";
        public const string ConfigurationModeParam = "ConfigurationMode";
        public const string TotalAngleParam = "TotalAngle";
        public const string TreadParam = "Tread";
        public const string CreateSpindleFlag = "CreateSpindle";
        public const string StandardProfileParam = "StandardProfile";
        public const string CoreDiameterParam = "CoreDiameter";

        public const string CoreExtensionParam = "CoreExtension";
        public const string SpindleLengthParam = "SpindleLength";
        /// <summary>
        /// SumWithBaseOffset adds 100.0 as a literal instead of reading this constant, so the two
        /// values have to be changed together.
        /// </summary>
        public const double DefaultBaseOffset100 = 100;

        public const string BeamHeightParam = "BeamHeight";
        public const string BeamWidthParam = "BeamWidth";
        public const string BeamLengthParam = "BeamLength";
        /// <summary>
        /// Several names in this class share one text: LengthKeyL and LengthUpperKey are both "L",
        /// BeamHeightParam and BeamHeightKey are both "BeamHeight", and HeightParam and HeightKey
        /// are both "Height".
        /// </summary>
        public const string LengthKeyL = "L";
        public const string BeamEndExtensionParam = "BeamEndExtension";
        public const string BeamStartExtensionParam = "BeamStartExtension";
        public const string LengthParam = "Length";
        public const string PostLengthParam = "PostLength";

        public const string PlatformParam = "Platform";
        public const string StepRiseParam = "StepRise";

        public const string VerticalSectionHandrail = "VerticalSection_Handrail";
        public const string BeamHeightHandrail = "BeamHeight_Handrail";
        public const string DiameterHeightHandrail = "DiameterHeight_Handrail";

        public const string StepTypeParam = "StepType";
        public const string InnerFasteningParam = "InnerFastening";
        public const string CollarOffsetParam = "CollarOffset";
        public const string CollarLengthParam = "CollarLength";
        public const string LugTopOffsetParam = "LugTopOffset";
        public const string LugAngleParam = "LugAngle";
        public const string LugTotalHeightParam = "LugTotalHeight";
        public const string LugHoleOffsetParam = "LugHoleOffset";
        public const string FasteningThicknessParam = "FasteningThickness";

        public const string StairRailingParam = "StairRailing";
        public const string PlatformRailingParam = "PlatformRailing";
        public const string RailingHeightParam = "RailingHeight";
        public const string PostBracketsParam = "PostBrackets";
        public const string PostFasteningParam = "PostFastening";

        public const string ArcRadiusParam = "ArcRadius";
        public const string ArcOffsetFrontParam = "ArcOffsetFront";
        public const string ArcOffsetBottomParam = "ArcOffsetBottom";
        public const string ArcOffsetTopParam = "ArcOffsetTop";

        // Restliche Dimensionen der Treppe
        public const string PlatformKey = "Platform";
        /// <summary>
        /// PlatformLengthParam and PlatformLengthKey hold the same text, as do PlatformParam and
        /// PlatformKey.
        /// </summary>
        public const string PlatformLengthParam = "PlatformLength";
        public const string PlatformLengthKey = "PlatformLength";
        public const string PlatformWidthParam = "PlatformWidth";
        public const string OuterRadiusParam = "OuterRadius";
        public const double DefaultUnit = 1;

        // Gitter Gangsteg mit Geländer
        public const string FrameDimensionsKey = "$Rahmenmaße";

        /// <summary>
        /// The leading space and dash are part of the suffix, so it can be appended directly
        /// without inserting a separator.
        /// </summary>
        public const string TableSizeSuffix = " - T 1120x600";
        public const string L2Key = "l2";
        public const string B2Key = "b2";
        public const string TotalGridLengthParam = "TotalGridLength";
        public const string TotalGridWidthParam = "TotalGridWidth";
        public const string InnerFasteningPlatformParam = "InnerFastening_Platform";
        public const string PlatformPostCountParam = "PlatformPostCount";
        public const string PlatformPostMaxSpacingParam = "PlatformPostMaxSpacing";
        public const string PlatformRailingEndOffsetParam = "PlatformRailingEndOffset";
        public const string PlatformRailingStartOffsetParam = "PlatformRailingStartOffset";

        public const string MainRodThicknessParam = "MainRodThickness";
        public const string FillerRodThicknessParam = "FillerRodThickness";
        public const string FrameThicknessParam = "FrameThickness";
        public const string MeshWidthMainParam = "MeshWidthMain";
        public const string MeshWidthFillerParam = "MeshWidthFiller";
        public const string GridHeightParam = "GridHeight";
        public const string ReplaceFillerAndSupportRodsParam = "ReplaceFillerAndSupportRods";
        public const string EnableLeadingEdgeParam = "EnableLeadingEdge";
        public const string EnableGridAsTextureParam = "EnableGridAsTexture";
        public const string SymmetryRodMainParam = "SymmetryRodMain";
        public const string SymmetryRodFillerParam = "SymmetryRodFiller";
        public const string EnableMeshSymbolParam = "EnableMeshSymbol";
        public const string ContourFormParam = "ContourForm";
        public const string CustomFormPathParam = "$CustomFormPath";
        public const string StandardKey = "Standard";
        public const string HolesKey = "Holes";
        public const string BoltsKey = "Bolts";
        public const string WashersKey = "Washers";
        /// <summary>
        /// These "$"-prefixed keys keep the dollar sign as part of the name, like DirectionParam
        /// and CustomFormPathParam.
        /// </summary>
        public const string ThreadMKey = "$Thread_M";
        public const string StrengthClassKey = "$StrengthClass";
        public const string LugHoleDiameterParam = "LugHoleDiameter";
        public const string PostHoleDiameterParam = "PostHoleDiameter";

        // Unified beam geometry suffix
        public const string SpindleSuffix = "_Spindle";
        /// <summary>
        /// "_Handrail" also occurs at the end of VerticalSectionHandrail, BeamHeightHandrail and
        /// DiameterHeightHandrail, so a substring test for this suffix matches those parameter
        /// names too.
        /// </summary>
        public const string HandrailSuffix = "_Handrail";
        public const string PostSuffix = "_Post";
        public const string ArcSuffix = "_Arc";
        
        // Unified beam parameters
        public const string DbGuidKey = "$DB_guid";
        public const string ProfileTypeKey = "$ProfileType";
        public const string BeamHeightKey = "BeamHeight";
        public const string BeamWidthKey = "BeamWidth";
        public const string ContourRotationParam = "ContourRotation";
        public const string HeightKey = "Height";
        public const string ExtensionModeParam = "ExtensionMode";
        public const string PitchAngleParam = "PitchAngle";
        public const string CenterlineRadiusParam = "CenterlineRadius";
        public const string CircleOpeningAngleParam = "CircleOpeningAngle";
        public const string BendRadiusParam = "BendRadius";
        public const string InsertMethodKey = "$InsertMethod";
        public const string ProfileOffsetBottomParam = "ProfileOffsetBottom";
        public const string StartMiterAngleParam = "StartMiterAngle";
        public const string EndMiterAngleParam = "EndMiterAngle";
        public const string StartCutRotationParam = "StartCutRotation";
        public const string EndCutRotationParam = "EndCutRotation";
        public const string HandrailStartMiterAngleParam = "HandrailStartMiterAngle";
        public const string HandrailEndMiterAngleParam = "HandrailEndMiterAngle";
        /// <summary>
        /// HandrailCylinderHeightParam is a prefix of this name, so a prefix or substring test for
        /// the shorter name also matches this one; exact comparison keeps them apart.
        /// </summary>
        public const string HandrailCylinderHeight2Param = "HandrailCylinderHeight_2";
        public const string HandrailCylinderHeightParam = "HandrailCylinderHeight";
        public const string HandrailRadialPositionParam = "HandrailRadialPosition";
        public const string HandrailAxisTotalAngleParam = "HandrailAxisTotalAngle";

        // Profil Suffix
        public const double DefaultSpacing3 = 3;
        /// <summary>
        /// 180 degrees, the size of half a full turn.
        /// </summary>
        public const double HalfTurnDegrees = 180;

        public const string BendefSuffix = "_Bendef";
        /// <summary>
        /// "_Step" occurs inside ConnectorStepTop and ConnectorStepInsert, and "_Platform" occurs
        /// inside ConnectorPlatformInsertType1, so substring tests with these suffixes match those
        /// connector names as well.
        /// </summary>
        public const string StepSuffix = "_Step";
        public const string PlatformSuffix = "_Platform";

        public const string HollowRoundProfileName = "Hohlprofil rund";
        public const double DefaultDiameter42_4 = 42.4;
        public const double DefaultWallThickness2 = 2;
        public const string RodHollowRoundFileName = "Stab_Hohlprofil rund.grb";
        /// <summary>
        /// The designation repeats 42.4 and 2 as written text and is not built from
        /// DefaultDiameter42_4 and DefaultWallThickness2, so changing one of the numbers does not
        /// update it.
        /// </summary>
        public const string RodHollowRoundDesignation = "RDH42.4x2";
        public const string HollowSectionStandard = "DIN EN 10219-2";
        public const string GeneralVersionKey = "allgemeinV";
        public const string ForPreviewNewKey = "ForPreviewNew";
        public const string DiameterKey = "d";
        public const string DiameterUpperKey = "D";
        public const string FixingClampKey = "FestKl";
        public const string LengthUpperKey = "L";
        public const string LengthLowerKey = "l";
        public const string DiameterAltKey = "d";
        /// <summary>
        /// Uses a space before the placeholder instead of an underscore, so
        /// string.Format(SpiralStairsNameFormat, 2) gives "spiral_stairs 2".
        /// </summary>
        public const string SpiralStairsNameFormat = "spiral_stairs {0}";


        // Methoden, welche Maße zurückgeben
        public static double ToHalfWidth(double width)
        {
            // Any width at or below 0.000001, including zero, negatives and NaN (the comparison is
            // false for NaN), falls back to 40, so 80 gives 40 while 0 or -5 give 20.
            double value = width > 0.000001 ? width : 40.0;
            return value / 2.0;
        }

        /// <summary>
        /// Returns zero or half the width when there is no usable radius. Otherwise it returns the
        /// radius plus half the width, or the radius reduced by the offset. The offset is used only
        /// when applyOffset is true, includeHalfWidth is false and the offset is above 0.000001.
        /// For example, radius 500 and width 60 with includeHalfWidth give 530, and radius 500 with
        /// offset 120 gives 380.
        /// </summary>
        public static double ComputeAdjustedLength(double radius, bool includeHalfWidth, double width, bool applyOffset = false, double offset = 0.0)
        {
            if (radius <= 0.000001)
                return includeHalfWidth ? ToHalfWidth(width) : 0.0;

            double centerlineRadius = radius;
            if (applyOffset && !includeHalfWidth && offset > 0.000001)
            {
                centerlineRadius -= offset;
                // An offset that reaches or passes the radius gives 0 instead of a negative
                // length: radius 500 with offset 600 returns 0.0.
                if (centerlineRadius <= 0.000001)
                    return 0.0;
            }

            return includeHalfWidth ? centerlineRadius + ToHalfWidth(width) : centerlineRadius;
        }

        /// <summary>
        /// No clamping or defaults: for example 2000 and 150 give 2250, and negative inputs are
        /// used as they are.
        /// </summary>
        public static double SumWithBaseOffset(double first, double second)
        {
            return first + second + 100.0;
        }

        /// <summary>
        /// Returns circular cross-section width/height, falling back to provided defaults when D is not positive.
        /// </summary>
        public static void SelectDimensions(bool isCircularProfile, double configuredDiameter, double defaultWidth, double defaultHeight, out double width, out double height)
        {
            // Both out values are set on every path. Defaults are passed through unchanged even
            // when they are zero or negative, and a circular profile with diameter 0 gets the
            // defaults, not 0 by 0.
            if (isCircularProfile && configuredDiameter > 0.000001)
            {
                width = configuredDiameter;
                height = configuredDiameter;
                return;
            }

            width = defaultWidth;
            height = defaultHeight;
        }

        /// <summary>
        /// Unlike the neighbouring helpers it applies no defaults or limits, so a NaN in any
        /// argument makes the result NaN.
        /// </summary>
        public static double SumOfThree(double first, double second, double third)
        {
            return first + second + third;
        }

        public static double ClampedSumWithDefault(double top, double offset = 50)
        {
            // A top value at or below 0.000001 becomes 60, and a negative offset becomes 0. For
            // example, top 0 with the default offset gives 110, and top 80 with offset -10 gives
            // 80.
            double topValue = top > 0.000001 ? top : 60;
            double handrailOffset = offset > 0 ? offset : 0;
            return topValue + handrailOffset;
        }

        /// <summary>
        /// Appends the suffix to the value when it is not already present.
        /// </summary>
        /// <param name="value">Source value.</param>
        /// <param name="suffix">Suffix to append.</param>
        public static string AppendSuffixIfAbsent(string value, string suffix)
        {
            // Null is returned as an empty string, not as null, so callers always get a non-null
            // result.
            if (string.IsNullOrEmpty(value))
                return string.Empty;

            // All text checks here use OrdinalIgnoreCase, so letter case never matters. A value
            // that contains this first table text is returned unchanged, before any of the later
            // tests.
            if (value.IndexOf(StringTable.LazyString169(), StringComparison.OrdinalIgnoreCase) >= 0)
                return value;

            // Only a value that contains at least one of these two table texts can get the suffix;
            // any other value is returned unchanged.
            if (value.IndexOf(StringTable.LazyString170(), StringComparison.OrdinalIgnoreCase) < 0 &&
                value.IndexOf(StringTable.LazyString171(), StringComparison.OrdinalIgnoreCase) < 0)
                return value;

            if (string.IsNullOrEmpty(suffix))
                return value;

            // The suffix counts as present if it appears anywhere in the value, not only at its
            // end, so a value that already contains it in the middle is returned unchanged.
            if (value.IndexOf(suffix, StringComparison.OrdinalIgnoreCase) >= 0)
                return value;

            // The separator between value and suffix comes from the string table rather than being
            // written here, so the joined result depends on that entry.
            return value + StringTable.LazyString172() + suffix;
        }

        /// <summary>
        /// Parsed once when the type is initialized. The Guid string constructor throws
        /// FormatException on malformed text, which would surface as a TypeInitializationException
        /// on first use of a static readonly member of this class.
        /// </summary>
        public static readonly Guid FragmentGuid = new Guid(StringTable.LazyString173());

        /// <summary>
        /// Each of these product keys joins the results of two ProductKeys calls once, at type
        /// initialization, in declaration order. The spindle keys all start with a call to the same
        /// method, as do the step keys.
        /// </summary>
        public static readonly string SpindleKeyPrimary = ProductKeys.Bi() +
                                               ProductKeys.z();
        public static readonly string SpindleKeySecondary = ProductKeys.Bi() +
                                               ProductKeys.ac();

        public static readonly string SpindleKeyTertiary = ProductKeys.Bi() +
                                               ProductKeys.aB();
        public static readonly string SpindleKeyQuaternary = ProductKeys.Bi() +
                                               ProductKeys.aC();
        public static readonly string StepKeyPrimary = ProductKeys.BJ() +
                                               ProductKeys.aA();
        public static readonly string StepKeySecondary = ProductKeys.BJ() +
                                               ProductKeys.ad();

        public static readonly string StepKeyTertiary = ProductKeys.BJ() +
                                               ProductKeys.aF();
        public static readonly string PlatformKeyPrimary = ProductKeys.az() +
                                               ProductKeys.Z();
        public static readonly string PostKeyPrimary = ProductKeys.aW() +
                                               ProductKeys.aD();
        public static readonly string PostKeySecondary = ProductKeys.aZ() +
                                               ProductKeys.aa();
        /// <summary>
        /// These are read once at type initialization, so a later reassignment of the TextValues
        /// members is not reflected in these fields.
        /// </summary>
        public static readonly string DataKeyFirst = App.Config.TextValues.kO;
        public static readonly string DataKeySecond = App.Config.TextValues.kn;
        public static readonly string DataKeyThird = App.Config.TextValues.kP;

        /// <summary>
        /// Built the same way as FragmentGuid, so malformed text fails the same way, at type
        /// initialization.
        /// </summary>
        public static readonly Guid ProfileGuid = new Guid(StringTable.LazyString174());

        /// <summary>
        /// Joins a ProductKeys result with a string-table entry once at initialization, like the
        /// product keys above.
        /// </summary>
        public static readonly string ProfilePrefixKey = ProductKeys.BS() + StringTable.LazyString175();
    }
}
