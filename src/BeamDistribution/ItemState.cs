namespace BeamDistribution
{
    /// <summary>
    /// Four values, 0 to 3, backed by int. The default is Origin.
    /// </summary>
    internal enum ItemState
    {
        Origin,
        Vertex,
        Edge,
        Target
    }
}
