namespace Configuration
{
    /// <summary>
    /// TODO
    /// </summary>
    public enum SelectionState
    {
        None
    }
}
