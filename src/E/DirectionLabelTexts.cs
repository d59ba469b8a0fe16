namespace E
{
    /// <summary>
    /// A hidden text of the report's direction labels: the accessor
    /// returns its own name.
    /// </summary>
    internal static class DirectionLabelTexts
    {
        public static string aR() => nameof(aR);
    }
}
