namespace D
{
    /// <summary>The point of a profile's section box a beam is placed by (049's bends place profiles by their centre or a corner).</summary>
    public enum RectCorner
    {
        Center,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
