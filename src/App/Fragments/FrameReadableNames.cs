using App.Fragments.Railings;

namespace App.Fragments
{
    /// <summary>
    /// The names the railing's fragment builder (ParameterDialogs.FragmentBuilder) reads
    /// Frame's groups by, mapped by what each group stores: the fragment's variables the builder writes from a group are
    /// the ones BendLineBuilder.FillFragmentSettings reads back into it (the same StringTable keys). The post layout
    /// (its "layout": counts and modes) is the ModelSettings group A() (keys 141-148, 162, 168, and ComputeSideLength's
    /// first argument), its dimensions the SettingsProfile B() (149-178, ComputeSideLength's second), its step the
    /// BendTail b() (153, 154, 187-190), its counts the PrimaryModel c() (186), its base the BendFlangeInfo D() (191-200,
    /// ComputeValue's third), its profile the BendParameters d() (194, 195, ComputeValue's first) and its rail the
    /// LinearDimension C() (the threshold ComputeValueWithSettings takes: ComputeValue's second).
    /// </summary>
    public static class FrameReadableNames
    {
        public static BendTail GetStep(this Frame x) => x.GetChart();
        public static BendFlangeInfo GetBase(this Frame x) => x.GetTitle();
        public static BendParameters GetProfile(this Frame x) => x.GetExport();
        public static LinearDimension GetRail(this Frame x) => x.GetLayout();
        public static SettingsProfile GetDimensions(this Frame x) => x.GetAxis();
        public static PrimaryModel GetCounts(this Frame x) => x.GetIndex();
    }
}
