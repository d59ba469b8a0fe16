namespace BeamDistribution
{
    /// <summary>
    /// Steps of picking the objects the row is laid along (written for the build from its callers).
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
