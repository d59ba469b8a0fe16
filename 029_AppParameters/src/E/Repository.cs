namespace E
{
    /// <summary>
    /// Hidden default note texts. Each accessor returns its own name (the text is not in the code).
    /// </summary>
    internal static class Repository
    {
        public static string ca() => nameof(ca);

        public static string DefaultNote() => nameof(DefaultNote);
    }
}
