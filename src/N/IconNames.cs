namespace N
{
    /// <summary>
    /// Names of the split command's icon resources (hidden: the accessor gives its own name).
    /// </summary>
    internal static class IconNames
    {
        public static string SplitRods() => nameof(SplitRods);
    }
}
