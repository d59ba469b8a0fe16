namespace Shapes
{
    /// <summary>
    /// Marks a segment that wraps another one (OffsetSegment); nothing is called through it.
    /// </summary>
    public interface ISegmentWrapper
    {
    }
}
