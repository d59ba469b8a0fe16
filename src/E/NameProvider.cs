namespace E
{
    /// <summary>
    /// Hidden names of the fragment files. Each accessor returns its own name.
    /// </summary>
    internal static class NameProvider
    {
        public static string Bl() => nameof(Bl);

        public static string Bw() => nameof(Bw);
    }
}
