namespace Configuration
{
    /// <summary>
    /// Which parts the window's folder tree shows (its expanded folders are kept per mode). Written for the build from its
    /// callers.
    /// </summary>
    public enum FolderTreeMode
    {
        Bolts,
        Washers,
        Nuts,
        Holes
    }
}
