namespace G
{
    /// <summary>
    /// What a path request gives back.
    /// </summary>
    public enum PathResultMode
    {
        _01
    }
}
