namespace N
{
    /// <summary>The frame sources of the fill command's layout panel.</summary>
    public enum LayoutItem
    {
        Profile,
        Path,
        Loop,
    }
}
