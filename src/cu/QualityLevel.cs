namespace cu
{
    /// <summary>A layout item's quality (the item grid panel shows it by name).</summary>
    public enum QualityLevel
    {
        Standard,
        High
    }
}
