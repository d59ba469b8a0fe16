namespace cu
{
    /// <summary>Where a layout item stands.</summary>
    public enum NodeKind
    {
        First,
        Intermediate,
        Last
    }
}
