using TFlex.Model;

namespace App.Settings
{
    /// <summary>
    /// The grating commands' document helpers: GetDocumentGuid(document) the Guid the commands know the document by (042's
    /// DocumentHelper), GetLengthUnitScale(document) the size of its length unit in model units (model lengths divided by it are in the
    /// document's units).
    /// </summary>
    internal static class UnitProvider
    {
        public static System.Guid GetDocumentGuid(Document document) => global::a.DocumentHelper.a(document);

        public static double GetLengthUnitScale(Document document) => new UnitConverter(document).Scale;
    }
}
