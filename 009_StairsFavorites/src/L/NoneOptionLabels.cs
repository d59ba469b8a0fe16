namespace L
{
    /// <summary>The "none" entry's caption (a hidden string: its accessor returns its own name; written for the build).</summary>
    internal static class NoneOptionLabels
    {
        public static string B() => nameof(B);
    }
}
