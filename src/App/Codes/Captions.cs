namespace App.Codes
{
    /// <summary>
    /// Where the fill command stands in 042's ribbon and menu: B() the caption of its group (one of 042's groups:
    /// DescriptionText, which no other part fills).
    /// </summary>
    internal static class Captions
    {
        public static string B() => App.Commands.ResourceStrings.DescriptionText;
    }
}
