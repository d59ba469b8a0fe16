namespace f
{
    /// <summary>
    /// Where a rod's label stands along its polyline.
    /// </summary>
    public enum fY
    {
        PositionInPolyline,
        EndOfPolyline,
        Middle
    }
}
