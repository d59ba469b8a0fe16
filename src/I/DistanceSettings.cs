namespace I
{
    /// <summary>
    /// How the beams are spread along the path; each method keeps its own settings in the
    /// distribution options (VariableDistributeDistance, FixedDistributeDistance,
    /// BeamCountDistributeDistance).
    /// </summary>
    public class DistanceSettings
    {
        public enum DistanceMethod
        {
            VariableDistance,
            FixedDistance,
            BeamCount
        }
    }
}
