namespace G
{
    /// <summary>
    /// The kind of a points request (which builder overload serves it).
    /// </summary>
    public enum PointsRequestKind
    {
        _00,
        _01,
        _10
    }
}
