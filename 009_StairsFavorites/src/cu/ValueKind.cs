namespace cu
{
    /// <summary>Whether a layout item's size is one value or a range (written for the build from the item grid panel).</summary>
    public enum ValueKind
    {
        Fixed,
        Range
    }
}
