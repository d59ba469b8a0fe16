namespace cu
{
    /// <summary>A layout item's quality (written for the build from the item grid panel, which shows it by name).</summary>
    public enum QualityLevel
    {
        Standard,
        High
    }
}
