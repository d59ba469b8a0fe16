using Gui;

namespace App.Fragments
{
    /// <summary>
    /// The names the fragment builder (ParameterDialogs.FragmentBuilder) reads the post dimensions (SettingsProfile,
    /// Frame's B()) by, each mapped to the member BendLineBuilder.FillFragmentSettings reads the same fragment variable
    /// back into (StringTable keys: 149 width = left margin, 150/155 depth = top margin, 169 height = right margin,
    /// 170 top offset = bottom margin, 171 bottom offset = max width, 172 side offset = min width, 173 inner offset =
    /// max height, 176/178 radius = gap, 177 chamfer = indent); the arc and border kinds are its fill and border kinds.
    /// (Its gap, key 174, is the padding and its spacing, 175, the spacing: GetPadding/GetSpacing.)
    /// </summary>
    public static class PostDimensionNames
    {
        public static double GetWidth(this SettingsProfile x) => x.GetLeftMargin();
        public static double GetDepth(this SettingsProfile x) => x.GetTopMargin();
        public static double GetHeight(this SettingsProfile x) => x.GetRightMargin();
        public static double GetTopOffset(this SettingsProfile x) => x.GetBottomMargin();
        public static double GetBottomOffset(this SettingsProfile x) => x.GetMaxWidth();
        public static double GetSideOffset(this SettingsProfile x) => x.GetMinWidth();
        public static double GetInnerOffset(this SettingsProfile x) => x.GetMaxHeight();
        public static double GetRadius(this SettingsProfile x) => x.GetGap();
        public static double GetChamfer(this SettingsProfile x) => x.GetIndent();
        public static BendConstants.ArcKind GetArc(this SettingsProfile x) => x.GetFillKind();
        public static BendConstants.BorderKind GetBorder(this SettingsProfile x) => x.GetBorderKind();
    }
}
