namespace Configuration
{
    /// <summary>
    /// TODO
    /// </summary>
    public enum ImageKind
    {
        Bolt,
        Washer,
        Nut
    }
}
