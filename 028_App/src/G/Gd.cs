namespace G
{
    /// <summary>
    /// The kind of a points request (which builder overload serves it).
    /// </summary>
    public enum Gd
    {
        _00,
        _01,
        _10
    }
}
