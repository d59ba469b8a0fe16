namespace FaceDecoration
{
    /// <summary>The caption of the ribbon group and menu 039's buttons stand in: the beams group (042's TooltipText, as 038's M.RibbonGroupCaptions.B).</summary>
    internal static class RibbonCaptions
    {
        public static string BeamsGroup() => M.RibbonGroupCaptions.B();
    }
}
