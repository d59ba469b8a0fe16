namespace b
{
    /// <summary>How the optimiser lays pieces onto bars: Optimal puts each piece, longest first, into the bar it fills best.</summary>
    public enum CutMode
    {
        Optimal,
    }
}
