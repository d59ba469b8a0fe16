namespace G
{
    /// <summary>
    /// Which way an arc runs from its start to its end plane (049's arc bend
    /// looks for a forward or a backward arc, and for either when neither is asked for).
    /// </summary>
    public enum ArcKind
    {
        Forward,
        Backward,
        /// <summary>Neither way asked for: the shorter arc is taken.</summary>
        Any
    }
}
