namespace L
{
    /// <summary>
    /// The staircase's tactic chosen in the option selector (written for the build from its callers).
    /// </summary>
    public enum SizeChangedArgs
    {
        First,
        Second
    }
}
