namespace C
{
    /// <summary>The kind of curve an <see cref="Axis2"/> runs along.</summary>
    public enum CurveKind2
    {
        Line,
        Circle
    }
}
