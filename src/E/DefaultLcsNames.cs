namespace E
{
    /// <summary>
    /// Hidden names of the fragments' coordinate systems and default texts. Each accessor returns its own
    /// name.
    /// </summary>
    internal static class DefaultLcsNames
    {
        public static string D() => nameof(D);

        public static string E() => nameof(E);

        public static string d() => nameof(d);

        public static string Default() => nameof(Default);
    }
}
