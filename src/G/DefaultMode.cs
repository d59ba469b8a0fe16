namespace G
{
    /// <summary>The arc bend's default placement mode (049's ArcBendOperation.GetDefaultMode).</summary>
    public enum DefaultMode
    {
        Normal
    }
}
