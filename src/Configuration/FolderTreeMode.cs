namespace Configuration
{
    /// <summary>
    /// Which parts the window's folder tree shows (its expanded folders are kept per mode).
    /// </summary>
    public enum FolderTreeMode
    {
        Bolts,
        Washers,
        Nuts,
        Holes
    }
}
