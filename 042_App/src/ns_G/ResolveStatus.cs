namespace G
{
    /// <summary>
    /// Whether an operation is one of the plug-in's fragments (written for the build from its callers).
    /// </summary>
    public enum ResolveStatus
    {
        None,
        Found
    }
}
