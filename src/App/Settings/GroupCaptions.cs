namespace App.Settings
{
    /// <summary>
    /// Where the grating command stands in 042's ribbon and menu: E() the caption of its group (one of 042's groups:
    /// HintText, which no other part fills).
    /// </summary>
    internal static class GroupCaptions
    {
        public static string E() => App.Commands.ResourceStrings.HintText;
    }
}
