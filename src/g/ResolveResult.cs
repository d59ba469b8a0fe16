namespace g
{
    /// <summary>
    /// Which of the plug-in's fragments an operation is.
    /// </summary>
    public enum ResolveResult
    {
        None,
        Ralrerio,
        RecessedMutRalrerio
    }
}
