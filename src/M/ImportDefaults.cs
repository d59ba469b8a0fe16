namespace M
{
    /// <summary>
    /// Values the import handlers give the host's import dialog.
    /// </summary>
    public static class ImportDefaults
    {
        /// <summary>
        /// The kind of filter an import handler adds to the host's import dialog: 0.
        /// </summary>
        public static readonly int FilterType = 0;
    }
}
