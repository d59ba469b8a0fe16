namespace G
{
    /// <summary>How building an arc or trimming a segment ended (049's arc bend and bend).</summary>
    public enum ArcResult
    {
        Completed,
        Failed,
        Outside,
        AtStart,
        AtEnd
    }
}
