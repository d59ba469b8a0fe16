namespace f
{
    /// <summary>
    /// How an operation relates to one of the plug-in's fragments (written for the build from its callers).
    /// </summary>
    public enum OperationStatus
    {
        None,
        Found,
        NestedFragment
    }
}
