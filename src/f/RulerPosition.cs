namespace f
{
    /// <summary>
    /// Where a rod's label stands along its polyline.
    /// </summary>
    public enum RulerPosition
    {
        PositionInPolyline,
        EndOfPolyline,
        Middle
    }
}
