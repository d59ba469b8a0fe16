namespace App.Extrusion
{
    /// <summary>Where a hole pattern is laid from on its face (049's HolePatternOperation).</summary>
    public enum PatternLayoutType
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
}
