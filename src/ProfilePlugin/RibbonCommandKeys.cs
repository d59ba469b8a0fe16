namespace ProfilePlugin
{
    /// <summary>The custom-profile button's caption, a hidden string: its own name.</summary>
    internal static class RibbonCommandKeys
    {
        public static string h() => nameof(h);
    }
}
