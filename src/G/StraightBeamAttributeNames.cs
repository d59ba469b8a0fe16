namespace G
{
    /// <summary>The name of the attribute that tags 038's straight beams (a hidden string: its own name).</summary>
    public static class StraightBeamAttributeNames
    {
        public static readonly string adf = nameof(adf);
    }
}
