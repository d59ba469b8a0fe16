namespace App.ReportEngine
{
    /// <summary>The ribbon group and menu the documentation plug-in adds its command to: the last of 042's groups.</summary>
    internal static class RibbonCaptions
    {
        internal static string GroupCaption => App.Commands.ResourceStrings.MessageText;
    }
}
