namespace Configuration
{
    /// <summary>
    /// What is selected in the configuration window (written for the build from its caller, which sets None).
    /// </summary>
    public enum SelectionState
    {
        None
    }
}
