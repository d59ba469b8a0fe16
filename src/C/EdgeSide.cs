namespace C
{
    /// <summary>
    /// How an axis meets a plane at a <see cref="CurvePoint"/>:
    /// it crosses the plane, or it only touches it at one point (a circle tangent to the plane).
    /// </summary>
    public enum EdgeSide
    {
        Crossing,
        Point
    }
}
