namespace Formatting
{
    /// <summary>
    /// Hidden strings of the part; each accessor returns its own name.
    /// </summary>
    internal static class Formatter
    {
        public static string Prefix() => nameof(Prefix);
    }
}
