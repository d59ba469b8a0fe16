namespace E
{
    /// <summary>The fill command's caption: a hidden string; the accessor returns its own name.</summary>
    internal static class ResourceLookup
    {
        public static string k() => nameof(k);
    }
}
