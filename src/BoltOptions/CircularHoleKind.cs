namespace BoltOptions
{
    /// <summary>
    /// The kind of a hole in a circular bolt array.
    /// </summary>
    public enum CircularHoleKind
    {
        A,
        Round,
        Slotted,
        Through
    }
}
