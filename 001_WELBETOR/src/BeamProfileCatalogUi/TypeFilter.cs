namespace BeamProfileCatalogUi
{
    public enum TypeFilter
    {
        /// <summary>
        /// Compact is 0, so an unset TypeFilter means Compact, not Standard.
        /// </summary>
        Compact,
        Standard,
        Detailed
    }
}
