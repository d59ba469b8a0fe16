using Gui;

namespace App.Fragments
{
    /// <summary>
    /// The names the fragment builder (ParameterDialogs.FragmentBuilder) reads the post's base (BendFlangeInfo, Frame's
    /// D()) and its rail (LinearDimension, Frame's C()) and counts (PrimaryModel, c()) by. The base's, mapped to the
    /// member BendLineBuilder.FillFragmentSettings reads the same fragment variable back into (StringTable keys: 191 mode
    /// kind = line type, 192 secondary kind = arrow type, 198 height = Height2, 199 max height = Height3); the rail's length
    /// and size are its width and height (900 and 42.2 by default: the rail's length and its tube's size; the height is
    /// the value ComputeValueWithSettings computes up to); the counts' count is its value (186).
    /// </summary>
    public static class PostBaseNames
    {
        public static BendConstants.ModeKind GetModeKind(this BendFlangeInfo x) => x.GetLineType();
        public static BendConstants.StageKind GetSecondaryKind(this BendFlangeInfo x) => x.GetArrowType();
        public static double GetHeight(this BendFlangeInfo x) => x.GetHeight2();
        public static double GetMaxHeight(this BendFlangeInfo x) => x.GetHeight3();
        public static double GetSize(this LinearDimension x) => x.GetHeight();
        public static int GetCount(this PrimaryModel x) => x.GetValue();
    }
}
