namespace App.Extrusion
{
    /// <summary>The kinds of hole pattern (049's HolePatternOperation; diagonal and row share one fragment text).</summary>
    public enum PatternType
    {
        Rectangular,
        Perimeter,
        Circular,
        Diagonal,
        Row
    }
}
