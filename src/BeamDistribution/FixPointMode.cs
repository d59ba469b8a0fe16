namespace BeamDistribution
{
    /// <summary>
    /// Point of the beam's section that is fixed on the picked path.
    /// </summary>
    public enum FixPointMode
    {
        Default,
        Start
    }
}
