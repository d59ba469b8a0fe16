namespace E
{
    /// <summary>Hidden captions of the documentation plug-in's two commands (each returns its own name).</summary>
    internal static class CommandTitles
    {
        internal static string DocumentationSettings => nameof(DocumentationSettings);
        internal static string CutStockExport => nameof(CutStockExport);
    }
}
