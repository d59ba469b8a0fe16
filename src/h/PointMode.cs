namespace h
{
    /// <summary>
    /// How the placement panel takes its point (in the order of the panel's
    /// mode buttons): a point in space, a point in a local system, a point on a work plane through three points.
    /// </summary>
    public enum PointMode
    {
        Spatial,
        Local,
        Workplane
    }
}
