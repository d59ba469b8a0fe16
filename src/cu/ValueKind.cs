namespace cu
{
    /// <summary>Whether a layout item's size is one value or a range.</summary>
    public enum ValueKind
    {
        Fixed,
        Range
    }
}
