namespace D
{
    /// <summary>A hidden attribute value the arc bend marks its fragment with; it is its own name.</summary>
    public static class LcsTemplate
    {
        public static readonly string kn = nameof(kn);
    }
}
