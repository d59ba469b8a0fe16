namespace AnchorPlate
{
    /// <summary>The anchor plate's ribbon caption; a hidden string, its own name.</summary>
    internal static class RibbonCaptions
    {
        public static string AnchorPlateButton() => nameof(AnchorPlateButton);
    }
}
