using App.Utilities;
using Stairs.Favorites;
using TFlex.Model;
using FavoriteEntry = global::Stairs.Favorites.StaircaseFavoriteState;

namespace L
{
    /// <summary>
    /// A flight of 009's stairs model (FavoriteEntry: 057's StaircaseFavoriteState) under the names 009's command and
    /// panels call its members by. The letters are its members in the order it declares them
    /// (A IsFixedWidth, a Side, B StairsWidth ... V/v/W the height, length and width expressions ... ab the model it
    /// belongs to), the setters by the same rule among the setters of one parameter type (a/B/b(string) the height,
    /// length and width expressions the command writes from its two picks, before it sets the flight's height,
    /// length and width variables to them); the flight's Variant and Availability are 009's SideKind and AccessLevel.
    /// </summary>
    internal static class FavoriteEntryExtensions
    {
        public static bool A(this FavoriteEntry e) => e.IsFixedWidth();
        public static Parameter B(this FavoriteEntry e) => e.StairsWidth();
        public static Parameter b(this FavoriteEntry e) => e.StairsHeight();
        public static Parameter C(this FavoriteEntry e) => e.StairsLength();
        public static bool D(this FavoriteEntry e) => e.StepProtection();
        public static bool F(this FavoriteEntry e) => e.AdjustTopLevels();
        public static Parameter g(this FavoriteEntry e) => e.ScrewSpacing();
        public static Parameter H(this FavoriteEntry e) => e.DistanceScrewWithSlot();
        public static Parameter i(this FavoriteEntry e) => e.StepDepth();
        public static Parameter J(this FavoriteEntry e) => e.StepWidth();
        public static Parameter j(this FavoriteEntry e) => e.BearingBarsHeight();
        public static Parameter Q(this FavoriteEntry e) => e.TopFramingExtension();
        public static Parameter q(this FavoriteEntry e) => e.BottomFramingExtension();
        public static Parameter r(this FavoriteEntry e) => e.StairsFramingTopVerticalOffset();
        public static Parameter S(this FavoriteEntry e) => e.StairsFramingBottomVerticalOffset();
        public static Parameter s(this FavoriteEntry e) => e.Cutlery();
        public static double T(this FavoriteEntry e) => e.Tolerance();
        public static double t(this FavoriteEntry e) => e.GradientAngle();
        public static SideKind U(this FavoriteEntry e) => (SideKind)(int)e.LengthMode();
        public static double u(this FavoriteEntry e) => e.StepSize();
        public static string V(this FavoriteEntry e) => e.StairsHeightExpression();
        public static string v(this FavoriteEntry e) => e.StairsLengthExpression();
        public static string W(this FavoriteEntry e) => e.StairsWidthExpression();
        public static string X(this FavoriteEntry e) => e.FavoriteKey();
        public static bool x(this FavoriteEntry e) => e.IsDefaultFavorite();
        public static GridVariables y(this FavoriteEntry e) => e.StepGridVariables();
        public static Mode z(this FavoriteEntry e) => e.StepType();
        public static AccessLevel aa(this FavoriteEntry e) => (AccessLevel)(int)e.ConstructionMode();
        public static FavoriteCollection ab(this FavoriteEntry e) => e.StairsContext() as FavoriteCollection;
        public static void A(this FavoriteEntry e, bool value) => e.SetIsFixedWidth(value);
        public static void a(this FavoriteEntry e, bool value) => e.SetStepProtection(value);
        public static void C(this FavoriteEntry e, bool value) => e.SetAdjustTopLevels(value);
        public static void a(this FavoriteEntry e, string value) => e.SetStairsHeightExpression(value);
        public static void B(this FavoriteEntry e, string value) => e.SetStairsLengthExpression(value);
        public static void b(this FavoriteEntry e, string value) => e.SetStairsWidthExpression(value);
        public static void C(this FavoriteEntry e, string value) => e.SetFavoriteKey(value);
        public static void A(this FavoriteEntry e, SideKind value) => e.SetLengthMode((Variant)(int)value);
        public static void A(this FavoriteEntry e, Mode value) => e.SetStepType(value);
        public static void A(this FavoriteEntry e, AccessLevel value) => e.SetConstructionMode((Availability)(int)value);
        public static void A(this FavoriteEntry e, FavoriteEntry source) => e.CopyFrom(source);
        public static void A(this FavoriteEntry e, double height, int steps) => e.SetStairsHeightAndSteps(height, steps);

        // The readable names the options, parameters and dimensions panels call, mapped to the flight's
        // members by what the panels do with them: the model it belongs to; its step count, step, result values (the
        // values its values message carries in the order of J, i, j, g, H); its height, length and width (first to
        // third parameter; its width is what the step size message carries, as B()); its name (the favourite key); its
        // construction mode as the panels' level; its fixed width as the panels' flag; its top and bottom edge
        // bindings as the two options and the steps above and below; its step binding's two sides as side options.
        public static void Update(this StraightStairs model) => model.AssignPlatformValues();

        public static FavoriteCollection Collection(this FavoriteEntry e) => e.StairsContext() as FavoriteCollection;
        public static FavoriteCollection GetCollection(this FavoriteEntry e) => e.StairsContext() as FavoriteCollection;
        public static Parameter CountParameter(this FavoriteEntry e) => e.StepsNumber();
        public static Parameter StepParameter(this FavoriteEntry e) => e.StepDepth();
        public static Parameter ResultParameter(this FavoriteEntry e) => e.StepWidth();
        public static Parameter FirstResult(this FavoriteEntry e) => e.StepDepth();
        public static Parameter SecondResult(this FavoriteEntry e) => e.BearingBarsHeight();
        public static Parameter ThirdResult(this FavoriteEntry e) => e.ScrewSpacing();
        public static Parameter FourthResult(this FavoriteEntry e) => e.DistanceScrewWithSlot();
        public static Parameter FirstParameter(this FavoriteEntry e) => e.StairsHeight();
        public static Parameter SecondParameter(this FavoriteEntry e) => e.StairsLength();
        public static Parameter ThirdParameter(this FavoriteEntry e) => e.StairsWidth();
        public static Parameter GetFirstParameter(this FavoriteEntry e) => e.StairsHeight();
        public static Parameter GetSecondParameter(this FavoriteEntry e) => e.StairsLength();
        public static Parameter GetThirdParameter(this FavoriteEntry e) => e.StairsWidth();
        public static Parameter GetFourthParameter(this FavoriteEntry e) => e.GapToWall();
        public static Parameter GetFifthParameter(this FavoriteEntry e) => e.UnderCutting();
        public static string GetName(this FavoriteEntry e) => e.FavoriteKey();
        public static void SetName(this FavoriteEntry e, string name) => e.SetFavoriteKey(name);
        public static AccessLevel Level(this FavoriteEntry e) => (AccessLevel)(int)e.ConstructionMode();
        public static bool AllowsEditing(this FavoriteEntry e) => e.ConstructionMode() == Availability.Enabled;
        public static bool IsSecondParameterEnabled(this FavoriteEntry e) => e.ConstructionMode() == Availability.Enabled;
        public static bool IsFlagged(this FavoriteEntry e) => e.IsFixedWidth();
        public static void SetFlagged(this FavoriteEntry e, bool value) => e.SetIsFixedWidth(value);
        public static bool FirstOption(this FavoriteEntry e) => e.TopEdgeBinding();
        public static void SetFirstOption(this FavoriteEntry e, bool value) => e.SetTopEdgeBinding(value);
        public static bool SecondOption(this FavoriteEntry e) => e.BottomEdgeBinding();
        public static void SetSecondOption(this FavoriteEntry e, bool value) => e.SetBottomEdgeBinding(value);
        public static void SetAboveFlag(this FavoriteEntry e, bool value) => e.SetTopEdgeBinding(value);
        public static void SetBelowFlag(this FavoriteEntry e, bool value) => e.SetBottomEdgeBinding(value);
        public static SidedFavoriteItem GetSideOptions(this FavoriteEntry e) => e.StepBindingVariables();
        public static FastenerOptions GetLeft(this SidedFavoriteItem options) => options.LeftFasteners();
        public static FastenerOptions GetRight(this SidedFavoriteItem options) => options.RightFasteners();

        // A stringer's options as the options page reads them (SideOptions): the fastener options of its side, in their
        // order (stage = holes and their diameter, additional beam = bolts and thread, support beam = washers and class).
        public static Polarity GetStageState(this FastenerOptions o) => o.InsertHoles;
        public static void SetStageState(this FastenerOptions o, Polarity value) => o.InsertHoles = value;
        public static Parameter GetStageParameter(this FastenerOptions o) => o.StepHoleDiameter;
        public static Polarity GetAdditionalBeamState(this FastenerOptions o) => o.InsertBolts;
        public static void SetAdditionalBeamState(this FastenerOptions o, Polarity value) => o.InsertBolts = value;
        public static string GetAdditionalBeam(this FastenerOptions o) => o.Thread;
        public static void SetAdditionalBeam(this FastenerOptions o, string value) => o.Thread = value;
        public static Polarity GetSupportBeamState(this FastenerOptions o) => o.InsertWashers;
        public static void SetSupportBeamState(this FastenerOptions o, Polarity value) => o.InsertWashers = value;
        public static string GetSupportBeam(this FastenerOptions o) => o.TensileStrengthClass;
        public static void SetSupportBeam(this FastenerOptions o, string value) => o.TensileStrengthClass = value;
    }
}
