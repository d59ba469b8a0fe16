namespace MetalImport
{
    /// <summary>
    /// Accessors of the import's hidden message strings; each returns its own name.
    /// </summary>
    internal static class ImportMessages
    {
        public static string EmptyFile() => nameof(EmptyFile);

        public static string HeaderWithoutData() => nameof(HeaderWithoutData);

        public static string FragmentLoadFailed() => nameof(FragmentLoadFailed);

        public static string ProfileHasCutOrBend() => nameof(ProfileHasCutOrBend);
    }
}
