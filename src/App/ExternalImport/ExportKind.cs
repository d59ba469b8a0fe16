namespace App.ExternalImport
{
    /// <summary>Which label the converter makes of an imported one: by the source's coordinate system name (first or second) and the label's kind; None for other sources.</summary>
    internal enum ExportKind
    {
        None,
        FirstStandard,
        FirstSimple,
        FirstExtended,
        SecondStandard,
        SecondSimple,
        SecondExtended
    }
}
