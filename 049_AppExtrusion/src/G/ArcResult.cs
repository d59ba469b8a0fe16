namespace G
{
    /// <summary>How building an arc or trimming a segment ended (049's arc bend and bend) (written for the build from its callers).</summary>
    public enum ArcResult
    {
        Completed,
        Failed,
        Outside,
        AtStart,
        AtEnd
    }
}
