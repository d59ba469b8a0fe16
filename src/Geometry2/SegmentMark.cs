namespace Geometry2
{
    /// <summary>
    /// Mark of a chain segment: In lies inside the outline, Cut runs along an edge of its extent.
    /// </summary>
    public enum SegmentMark
    {
        In,
        Cut
    }
}
