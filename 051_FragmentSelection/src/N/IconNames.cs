namespace N
{
    /// <summary>
    /// Names of the split command's icon resources (hidden: the accessor gives its own name; written for the build
    /// from its caller).
    /// </summary>
    internal static class IconNames
    {
        public static string SplitRods() => nameof(SplitRods);
    }
}
