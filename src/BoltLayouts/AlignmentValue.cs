namespace BoltLayouts
{
    /// <summary>
    /// The alignment held by an alignment setting; None when no alignment is chosen. The bolted-connection command's
    /// names First and Second are the two it toggles between: Left and Right.
    /// </summary>
    public enum AlignmentValue
    {
        None,
        Left,
        Center,
        Right,
        Justify,
        First = Left,
        Second = Right
    }
}
