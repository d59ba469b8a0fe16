namespace b
{
    /// <summary>How the optimiser lays pieces onto bars: Optimal on the fewest bars.</summary>
    public enum CutMode
    {
        Optimal,
    }
}
