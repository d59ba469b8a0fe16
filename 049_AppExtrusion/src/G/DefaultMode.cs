namespace G
{
    /// <summary>The arc bend's default placement mode (049's ArcBendOperation.GetDefaultMode) (written for the build from its callers).</summary>
    public enum DefaultMode
    {
        Normal
    }
}
