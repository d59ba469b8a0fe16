namespace BeamDistribution
{
    /// <summary>
    /// Where the row's coordinate system is taken from (written for the build from its callers).
    /// </summary>
    internal static class TargetEvents
    {
        public enum PlaneOrientation
        {
            Origin,
            Vertex,
            Edge
        }
    }
}
