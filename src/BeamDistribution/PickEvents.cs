namespace BeamDistribution
{
    /// <summary>
    /// Steps of picking the objects the row is laid along.
    /// </summary>
    internal static class PickEvents
    {
        public enum PickStep
        {
            Paths,
            Edges,
            Nodes,
            Loops
        }
    }
}
