using TFlex.Model;

namespace a
{
    /// <summary>
    /// Identifies a document (its id and file), so that a command can tell whether the active document is still the
    /// one it began on; GetUnitsPerMillimetre gives the document's model units per millimetre (from its unit converter, which gives metres
    /// per unit).
    /// </summary>
    public sealed class DocumentIdentifier
    {
        private readonly System.Guid id;
        private readonly string path;

        private DocumentIdentifier(Document document)
        {
            id = document?.Guid ?? System.Guid.Empty;
            path = document?.FilePath ?? string.Empty;
        }

        public static DocumentIdentifier FromDocument(Document document) => new DocumentIdentifier(document);

        public static double GetUnitsPerMillimetre(Document document) => 0.001 / new UnitConverter(document).Scale;

        public override string ToString() => id == System.Guid.Empty ? string.Empty : id.ToString("N") + "|" + path;
    }
}
