namespace N
{
    /// <summary>The frame sources of the fill command's layout panel (written for the build from its callers in 045).</summary>
    public enum LayoutItem
    {
        Profile,
        Path,
        Loop,
    }
}
