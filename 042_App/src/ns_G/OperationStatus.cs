namespace G
{
    /// <summary>
    /// How an operation relates to one of the plug-in's fragments (written for the build from its callers; the
    /// selection filter names the first three, the selection command the last two).
    /// </summary>
    public enum OperationStatus
    {
        None,
        Found,
        NestedFragment,
        Beam,
        Plane
    }
}
