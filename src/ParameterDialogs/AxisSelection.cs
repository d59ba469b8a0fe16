namespace ParameterDialogs
{
    /// <summary>Where the axis of a bolted connection is taken from: an edge, an LCS, or two points.</summary>
    public static class AxisSelection
    {
        public enum Mode
        {
            Edge,
            Lcs,
            Points
        }
    }
}
