namespace BeamDistribution
{
    /// <summary>
    /// Kind of objects the row is laid along: paths, edges, nodes or loops (written for the build from its callers).
    /// </summary>
    internal enum SelectionKind
    {
        Paths,
        Edges,
        Nodes,
        Loops
    }
}
