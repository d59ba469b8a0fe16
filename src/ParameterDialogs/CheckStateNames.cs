using App.Fragments;
using Gui;
using J;

namespace ParameterDialogs
{
    /// <summary>
    /// The readable names the check-state dialog (CheckStatePanel.cs) reads the railing's groups by, each the
    /// group whose members the dialog reads from it: the posts' settings' models = their bracket group (SeriesSettings:
    /// its secondary model = its style, its state = its range, the parameter editor's RangeSetting), their layout =
    /// their profile (BendParameters: its check mode and layout kind); the railing settings' primary options = their
    /// frame (its primary model = its index group, as the single-panel presenter hands the same panel), their bend
    /// options = their legend (its bendKind = its kind); a primary model's state = its value (GetState/SetState,
    /// stateDefined = its set flag: the tri-state of the primary toggle, -1 when not defined).
    /// </summary>
    internal static class CheckStateNames
    {
        public static SeriesSettings GetModels(this PostSettings x) => x.Bracket();

        public static BendParameters GetLayout(this PostSettings x) => x.Profile();

        public static SecondaryModel GetSecondaryModel(this SeriesSettings x) => x.GetStyle();

        public static RangeSetting GetState(this SeriesSettings x) => x.GetSeries();

        public static BendConstants.LayoutKind GetLayoutKind(this BendParameters x) => x.GetLayout();

        public static Frame GetPrimaryOptions(this ViewSettings x) => x.GetFrame();

        public static BendDescriptor GetBendOptions(this ViewSettings x) => x.GetLegend();

        public static PrimaryModel GetPrimaryModel(this Frame x) => x.GetIndex();

        public static int GetState(this PrimaryModel x) => x.GetValue();

        public static void SetState(this PrimaryModel x, int state) => x.SetValue(state);

        extension(BendDescriptor x)
        {
            public BendKind bendKind => x.Kind;
        }

        extension(PrimaryModel x)
        {
            public bool stateDefined { get => x.ValueSet; set => x.ValueSet = value; }
        }
    }
}
