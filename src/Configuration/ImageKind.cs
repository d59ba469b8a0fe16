namespace Configuration
{
    /// <summary>
    /// The kind of part whose default image the window shows in a row.
    /// </summary>
    public enum ImageKind
    {
        Bolt,
        Washer,
        Nut
    }
}
