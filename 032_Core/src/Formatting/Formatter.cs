namespace Formatting
{
    /// <summary>
    /// Hidden strings of the part; their table is not in the code, so each accessor returns its own name.
    /// </summary>
    internal static class Formatter
    {
        public static string Prefix() => nameof(Prefix);
    }
}
