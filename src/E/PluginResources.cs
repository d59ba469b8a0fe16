namespace E
{
    /// <summary>
    /// Captions of the split command's ribbon button and menu entry. The strings are hidden: each accessor gives its
    /// own name.
    /// </summary>
    internal static class PluginResources
    {
        public static string RodSplit() => nameof(RodSplit);
    }
}
