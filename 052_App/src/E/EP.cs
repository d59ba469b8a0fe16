namespace E
{
    /// <summary>
    /// A hidden text of the report's direction labels: the accessor
    /// returns its own name.
    /// </summary>
    internal static class EP
    {
        public static string aR() => nameof(aR);
    }
}
