namespace L
{
    /// <summary>
    /// The staircase's tactic chosen in the option selector.
    /// </summary>
    public enum SizeChangedArgs
    {
        First,
        Second
    }
}
