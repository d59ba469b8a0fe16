namespace b
{
    /// <summary>The end of the bar that cut positions are measured from.</summary>
    public enum CutSide
    {
        Left,
        Right,
    }
}
