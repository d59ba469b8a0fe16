namespace E
{
    /// <summary>
    /// The report part's localized texts (field names, captions, messages):
    /// each accessor returns its own name, so keys stay distinct.
    /// </summary>
    internal static class BomFieldNames
    {
        /// <summary>
        /// Each value is the member's own name, so renaming a member changes the string it returns.
        /// </summary>
        internal static string CD() => nameof(CD);
        internal static string CF() => nameof(CF);
        internal static string CJ() => nameof(CJ);
        internal static string CK() => nameof(CK);
        internal static string CN() => nameof(CN);
        internal static string CT() => nameof(CT);
        /// <summary>
        /// Cj differs from CJ only in case, and so do their strings. Keys built from them stay
        /// apart only under case-sensitive comparison.
        /// </summary>
        internal static string Cj() => nameof(Cj);
        internal static string Cl() => nameof(Cl);
        internal static string Cm() => nameof(Cm);
        internal static string CountField() => nameof(CountField);
        internal static string CutStockInputNotANumber() => nameof(CutStockInputNotANumber);
        internal static string CutStockMinGreaterThanMax() => nameof(CutStockMinGreaterThanMax);
        internal static string DesignationField() => nameof(DesignationField);
        internal static string EndKind() => nameof(EndKind);
        internal static string EndName() => nameof(EndName);
        internal static string FY() => nameof(FY);
        internal static string GapKind() => nameof(GapKind);
        internal static string GapName() => nameof(GapName);
        internal static string GetReportComment() => nameof(GetReportComment);
        internal static string GetReportUndoName() => nameof(GetReportUndoName);
        internal static string GetTemplateText() => nameof(GetTemplateText);
        internal static string NameField() => nameof(NameField);
        internal static string ObjectField() => nameof(ObjectField);
        internal static string QuantityField() => nameof(QuantityField);
        internal static string SelectCutStockElements() => nameof(SelectCutStockElements);
        internal static string StartKind() => nameof(StartKind);
        internal static string StartName() => nameof(StartName);
        internal static string Title() => nameof(Title);
        internal static string TitleField() => nameof(TitleField);
        internal static string Warning() => nameof(Warning);
        /// <summary>
        /// az, hJ, hQ, hp and ht also exist in ItemLabels and return the same strings there, so the
        /// two classes share these keys.
        /// </summary>
        internal static string az() => nameof(az);
        internal static string bh() => nameof(bh);
        internal static string cy() => nameof(cy);
        internal static string hJ() => nameof(hJ);
        internal static string hK() => nameof(hK);
        internal static string hQ() => nameof(hQ);
        internal static string hp() => nameof(hp);
        internal static string ht() => nameof(ht);
        /// <summary>
        /// From here on the members are properties, called without parentheses, but each still
        /// returns its own name.
        /// </summary>
        internal static string ErrorMessage => nameof(ErrorMessage);
        internal static string ExportCancelled => nameof(ExportCancelled);
        internal static string ExportCancelledCaption => nameof(ExportCancelledCaption);
        internal static string ExportFailed => nameof(ExportFailed);
        internal static string ExportFailedCaption => nameof(ExportFailedCaption);
        internal static string ExportSucceeded => nameof(ExportSucceeded);
        internal static string ExportSucceededCaption => nameof(ExportSucceededCaption);
        internal static string OverwriteCaption => nameof(OverwriteCaption);
        internal static string OverwriteQuestion => nameof(OverwriteQuestion);
    }
}
