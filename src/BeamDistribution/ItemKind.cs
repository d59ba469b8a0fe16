namespace BeamDistribution
{
    /// <summary>
    /// Four values, 0 to 3, backed by int. The default is Paths.
    /// </summary>
    internal enum ItemKind
    {
        Paths,
        Edges,
        Nodes,
        Loops
    }
}
