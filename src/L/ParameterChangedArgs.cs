namespace L
{
    /// <summary>
    /// The staircase's calculation scheme chosen in the mode selector.
    /// </summary>
    public enum ParameterChangedArgs
    {
        First,
        Second,
        Third,
        Fourth
    }
}
