namespace BeamDistribution
{
    /// <summary>
    /// Caption of the linear array command; a hidden string that returns its own name.
    /// </summary>
    internal static class CaptionProvider
    {
        public static string Q() => nameof(Q);
    }
}
