using App.Fragments.Railings;
using Gui;

namespace App.Fragments
{
    /// <summary>
    /// The names the fragment builder (ParameterDialogs.FragmentBuilder) reads the post layout (ModelSettings, Frame's
    /// A()) by, each mapped to the member BendLineBuilder.FillFragmentSettings reads the same fragment variable back into
    /// (StringTable keys: 167 columns, 141 left, 142 middle, 143 top, 144 side, 145 bottom, 168 levels, 146/147 post mode,
    /// 148 extra post mode, 162 flags); the alignment is its origin.
    /// </summary>
    public static class PostLayoutNames
    {
        public static BendConstants.HorizontalAlign GetAlign(this ModelSettings x) => x.GetOrigin();
        public static int GetColumns(this ModelSettings x) => x.GetStartIndex();
        public static int GetLeftCount(this ModelSettings x) => x.GetPitch();
        public static int GetMiddleCount(this ModelSettings x) => x.GetOffsetX();
        public static int GetTopCount(this ModelSettings x) => x.GetScale();
        public static int GetSideCount(this ModelSettings x) => x.GetOffsetY();
        public static int GetBottomCount(this ModelSettings x) => x.GetAngle();
        public static int GetLevelCount(this ModelSettings x) => x.GetDepth();
        public static int GetPostMode(this ModelSettings x) => x.GetCount();
        public static int GetExtraPostMode(this ModelSettings x) => x.GetWidth();
        public static int GetFlags(this ModelSettings x) => x.GetHeight();
    }
}
