namespace App.Extrusion
{
    /// <summary>Where a hole pattern is laid from on its face (049's HolePatternOperation) (written for the build from its callers).</summary>
    public enum PatternLayoutType
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
}
