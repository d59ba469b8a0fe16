namespace a
{
    /// <summary>
    /// The name the converter gives a profile of a known kind
    /// (ExternalOperationImporter names a new profile by it): the kind's name.
    /// </summary>
    internal static class ObjectKindFormatter
    {
        public static string GetName(Status.StatusCode kind) => kind.ToString();

        /// <summary>The kind's name as the importer writes it (as GetName).</summary>
        public static string Format(Status.StatusCode kind) => GetName(kind);

        /// <summary>The file name of the drawing template of a kind: the kind's name as a drawing file.</summary>
        public static string GetTemplateFileName(Status.StatusCode kind) => kind + ".grb";
    }
}
