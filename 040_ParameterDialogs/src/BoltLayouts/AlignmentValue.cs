namespace BoltLayouts
{
    /// <summary>
    /// The alignment held by an alignment setting; None when no alignment is chosen.
    /// </summary>
    public enum AlignmentValue
    {
        None,
        Left,
        Center,
        Right,
        Justify
    }
}
