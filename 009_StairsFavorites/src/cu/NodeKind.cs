namespace cu
{
    /// <summary>Where a layout item stands (written for the build from the item grid panel).</summary>
    public enum NodeKind
    {
        First,
        Intermediate,
        Last
    }
}
