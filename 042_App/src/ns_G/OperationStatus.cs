namespace G
{
    /// <summary>
    /// How an operation relates to one of the plug-in's fragments (written for the build from its callers; the
    /// selection filter names the first three, the selection command Beam and Plane, the split command the rod kinds Line, Arc and Spline).
    /// </summary>
    public enum OperationStatus
    {
        None,
        Found,
        NestedFragment,
        Beam,
        Plane,
        Line,
        Arc,
        Spline
    }
}
