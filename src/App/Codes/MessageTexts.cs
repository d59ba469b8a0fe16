namespace App.Codes
{
    /// <summary>The fill command's messages: hidden strings; each accessor returns its own name.</summary>
    internal static class MessageTexts
    {
        public static string InvalidContour() => nameof(InvalidContour);

        public static string RecalculationFailed() => nameof(RecalculationFailed);
    }
}
