namespace Configuration
{
    /// <summary>
    /// TODO
    /// </summary>
    public enum FolderTreeMode
    {
        Bolts,
        Washers,
        Nuts,
        Holes
    }
}
