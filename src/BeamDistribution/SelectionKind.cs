namespace BeamDistribution
{
    /// <summary>
    /// Kind of objects the row is laid along: paths, edges, nodes or loops.
    /// </summary>
    internal enum SelectionKind
    {
        Paths,
        Edges,
        Nodes,
        Loops
    }
}
