using System.Collections.Generic;
using AnchorPlate;
using TFlex.Model;

namespace J
{
    /// <summary>
    /// The names the fragment builder (ParameterDialogs.FragmentBuilder) reads a post's anchor
    /// plate by (J.BendOperation = 004's AnchorPlateData), mapped by what is stored: its reads, in the order it writes the
    /// plate into the post's variables, follow 004's members in their declared order type for type. The plate: kind =
    /// Grundform (the type ModelFactory.GetKindName names), six sizes (width/offset = Width1/Width2; height, depth, length
    /// and thickness its own), placement = outer edge type, radius = outer edge distance, name = material, direction =
    /// WpType, angle = bore thread, end placement/gap = top edge type/distance, corner kind = middle hole type (five kinds),
    /// side placement = middle hole edge type, its nine sizes (left, right, top, bottom, front, back, inner, outer
    /// offsets, margin) = the middle hole's (edge distance, X/Y offsets, width, height, diameter, long-hole distance,
    /// radius, rotation), cut mode = BeamStickThrough (the post goes through the plate), clearance and cut side = the
    /// cylinder's length and whether it is inserted. Its details = the hole pattern (HolePatternModel, fourteen members
    /// type for type: layout, insert mode, the two distance lists, the three counts, the two "equal distances" modes,
    /// the hole, the start angle, pitch diameter and offsets); the details' shape = the hole (HoleVarsModel: its
    /// machining kind and nine sizes in order).
    /// </summary>
    public static class AnchorPlateReadableNames
    {
        public static Parameter GetWidth(this AnchorPlateData x) => x.GetWidth1();
        public static Parameter GetOffset(this AnchorPlateData x) => x.GetWidth2();
        public static FlangeKind GetPlacement(this AnchorPlateData x) => x.GetOuterEdgeType();
        public static Parameter GetRadius(this AnchorPlateData x) => x.GetOuterEdgeDist();
        public static ThirdChoiceKind GetDirection(this AnchorPlateData x) => x.GetWpType();
        public static Parameter GetAngle(this AnchorPlateData x) => x.GetBoreholeThread();
        public static FlangeKind GetEndPlacement(this AnchorPlateData x) => x.GetTopEdgeType();
        public static Parameter GetGap(this AnchorPlateData x) => x.GetTopEdgeDist();
        public static HolePatternModel GetDetails(this AnchorPlateData x) => x.GetHolepatternVars();
        public static FourthChoiceKind GetCornerKind(this AnchorPlateData x) => x.GetMiddleholeType();
        public static FlangeKind GetSidePlacement(this AnchorPlateData x) => x.GetMiddleholeEdgeType();
        public static Parameter GetLeftOffset(this AnchorPlateData x) => x.GetMiddleholeEdgeDist();
        public static Parameter GetRightOffset(this AnchorPlateData x) => x.GetMiddholeOffsetX();
        public static Parameter GetTopOffset(this AnchorPlateData x) => x.GetMiddholeOffsetY();
        public static Parameter GetBottomOffset(this AnchorPlateData x) => x.GetMiddleholeWidth();
        public static Parameter GetFrontOffset(this AnchorPlateData x) => x.GetMiddleholeHeight();
        public static Parameter GetBackOffset(this AnchorPlateData x) => x.GetMiddleholeDiameter();
        public static Parameter GetInnerOffset(this AnchorPlateData x) => x.GetMiddleholeLongholeDist();
        public static Parameter GetOuterOffset(this AnchorPlateData x) => x.GetMiddleholeRad();
        public static Parameter GetMargin(this AnchorPlateData x) => x.GetMiddleholeRotW();
        public static FifthChoiceKind GetCutMode(this AnchorPlateData x) => x.GetBeamStickThrough();
        public static Parameter GetClearance(this AnchorPlateData x) => x.GetCylinderLength();
        public static PrimaryCheckState GetCutSide(this AnchorPlateData x) => x.GetInsertCylinder();

        public static PrimaryModeKind GetEndKind(this HolePatternModel x) => x.GetHoleLayout();
        public static App.Fragments.SideKind GetSideKind(this HolePatternModel x) => (App.Fragments.SideKind)(int)x.GetInsertMode();
        public static List<Parameter> GetStartValues(this HolePatternModel x) => x.GetDistancesH();
        public static List<Parameter> GetEndValues(this HolePatternModel x) => x.GetDistancesV();
        public static Parameter GetFirstSize(this HolePatternModel x) => x.GetCountHolesH();
        public static Parameter GetSecondSize(this HolePatternModel x) => x.GetCountHolesV();
        public static Parameter GetThirdSize(this HolePatternModel x) => x.GetCountHolesZ();
        public static CheckMode GetStartMode(this HolePatternModel x) => x.GetDistancesHIdentical();
        public static CheckMode GetEndMode(this HolePatternModel x) => x.GetDistancesVIdentical();
        public static HoleVarsModel GetShape(this HolePatternModel x) => x.GetHoleVars();
        public static Parameter GetLeftSize(this HolePatternModel x) => x.GetStartW();
        public static Parameter GetRightSize(this HolePatternModel x) => x.GetPitchDiameter();
        public static Parameter GetTopSize(this HolePatternModel x) => x.GetOffsetX();
        public static Parameter GetBottomSize(this HolePatternModel x) => x.GetOffsetY();

        public static SavedValue GetKind(this HoleVarsModel x) => x.GetBoreMachining();
        public static Parameter GetWidth(this HoleVarsModel x) => x.GetChamferDia();
        public static Parameter GetHeight(this HoleVarsModel x) => x.GetChamferT();
        public static Parameter GetDepth(this HoleVarsModel x) => x.GetChamferW();
        public static Parameter GetRadius(this HoleVarsModel x) => x.GetCounterboreT();
        public static Parameter GetOffsetX(this HoleVarsModel x) => x.GetCounterboreW();
        public static Parameter GetOffsetY(this HoleVarsModel x) => x.GetAxisDistance();
        public static Parameter GetAngle(this HoleVarsModel x) => x.GetDiameter();
        public static Parameter GetStep(this HoleVarsModel x) => x.GetLongholeW();
        public static Parameter GetGap(this HoleVarsModel x) => x.GetOpeningW();
        // The hole's form and its start/end edge kinds: its enums after the nine sizes, type for type (ShapeForm, HoleEdge).
        public static FlagKind GetForm(this HoleVarsModel x) => x.GetInsertBoreholes();
        public static CategoryKindValue GetStartEdge(this HoleVarsModel x) => x.GetBananahole();
        public static CategoryKindValue GetEndEdge(this HoleVarsModel x) => x.GetLonghole();
    }
}
