namespace L
{
    /// <summary>The "none" entry's caption (a hidden string: its accessor returns its own name).</summary>
    internal static class NoneOptionLabels
    {
        public static string B() => nameof(B);
    }
}
