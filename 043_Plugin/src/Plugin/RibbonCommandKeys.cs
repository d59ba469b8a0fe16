namespace ProfilePlugin
{
    /// <summary>The custom-profile button's caption, a hidden string (written for the build): its own name.</summary>
    internal static class RibbonCommandKeys
    {
        public static string h() => nameof(h);
    }
}
