namespace App.Extrusion
{
    /// <summary>How a hole pattern is turned on its face, plain or mirrored (049's HolePatternOperation).</summary>
    public enum ArrangementMode
    {
        Horizontal,
        Vertical,
        HorizontalMirrored,
        VerticalMirrored
    }
}
