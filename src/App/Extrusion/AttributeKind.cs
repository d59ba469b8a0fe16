namespace App.Extrusion
{
    /// <summary>The parts of a fastener set, in the order they are stacked.</summary>
    public enum AttributeKind
    {
        Upper1,
        Upper2,
        Upper3,
        Upper4,
        Main,
        Middle1,
        Middle2,
        Lower1,
        Lower2,
        Lower3,
        Lower4
    }
}
