namespace L
{
    /// <summary>
    /// The staircase's calculation scheme chosen in the mode selector (written for the build from its callers).
    /// </summary>
    public enum ParameterChangedArgs
    {
        First,
        Second,
        Third,
        Fourth
    }
}
