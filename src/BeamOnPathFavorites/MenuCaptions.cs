namespace BeamOnPathFavorites
{
    /// <summary>The beams' ribbon group and menu (hidden): 042's group TooltipText, where 036, 047 and 051 stand.</summary>
    internal static class MenuCaptions
    {
        public static string Beams() => App.Commands.ResourceStrings.TooltipText;
    }
}
