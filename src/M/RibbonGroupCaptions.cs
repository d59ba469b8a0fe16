using App.Commands;

namespace M
{
    /// <summary>
    /// The captions of 042's ribbon groups and menus under these names: B is the beams group, where 047's linear
    /// array of beams also stands (ResourceStrings.TooltipText).
    /// </summary>
    public static class RibbonGroupCaptions
    {
        public static string B() => ResourceStrings.TooltipText;

        /// <summary>The rod-connections group (050's buttons): 042's HintText group, which no other part fills.</summary>
        public static string C() => ResourceStrings.HintText;
    }
}
