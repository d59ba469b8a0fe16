namespace Configuration
{
    /// <summary>
    /// What is selected in the configuration window (its caller sets None).
    /// </summary>
    public enum SelectionState
    {
        None
    }
}
