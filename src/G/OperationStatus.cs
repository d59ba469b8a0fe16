namespace G
{
    /// <summary>
    /// How an operation relates to one of the plug-in's fragments (the
    /// selection filter names the first three, the selection command Beam and Plane, the split command the rod kinds Line, Arc and Spline, the beam row command the operations it takes a beam from: SandwichPanels, Coating, LinearRodsArray).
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
        Spline,
        SandwichPanels,
        Coating,
        LinearRodsArray
    }
}
