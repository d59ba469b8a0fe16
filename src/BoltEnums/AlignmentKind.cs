namespace BoltEnums
{
    /// <summary>
    /// The alignment a bolt command starts its automenu with.
    /// </summary>
    public enum AlignmentKind
    {
        Left,
        Center,
        Right,
        Justify
    }
}
