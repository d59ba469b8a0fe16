namespace BeamProfileCatalogUi
{
    public enum TypeFilter
    {
        /// <summary>
        /// Compact is 0, so an unset TypeFilter means Compact, not Standard.
        /// </summary>
        Compact,
        Standard,
        Detailed,
        // 043 limits the catalogue window to the catalogue's own profiles (the filter's Standard: not from a
        // user's file).
        BeamData = Standard
    }
}
