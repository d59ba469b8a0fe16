namespace D
{
    /// <summary>The value of the attribute that tags a fragment as 038's straight beam (a hidden string: its own name).</summary>
    public static class StraightBeamTag
    {
        public static readonly string kO = nameof(kO);
    }
}
