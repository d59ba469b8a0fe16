namespace g
{
    /// <summary>
    /// Which of the plug-in's fragments an operation is (written for the build from its callers).
    /// </summary>
    public enum ResolveResult
    {
        None,
        Ralrerio,
        RecessedMutRalrerio
    }
}
