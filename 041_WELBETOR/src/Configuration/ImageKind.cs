namespace Configuration
{
    /// <summary>
    /// The kind of part whose default image the window shows in a row. Written for the build from its callers.
    /// </summary>
    public enum ImageKind
    {
        Bolt,
        Washer,
        Nut
    }
}
