namespace E
{
    /// <summary>
    /// Hidden default note texts. Each accessor returns its own name.
    /// </summary>
    internal static class Repository
    {
        public static string ca() => nameof(ca);

        public static string DefaultNote() => nameof(DefaultNote);
    }
}
