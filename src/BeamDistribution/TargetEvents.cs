namespace BeamDistribution
{
    /// <summary>
    /// Where the row's coordinate system is taken from.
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
