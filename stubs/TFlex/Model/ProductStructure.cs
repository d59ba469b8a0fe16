// Stand-in of the CAD host's API (see README).

namespace TFlex.Model
{
    /// <summary>A product structure of a document, made after a structure file; the document keeps it.</summary>
    public class ProductStructure : ModelObject
    {
        public ProductStructure(Document document, FileLink source) : base(document)
        {
            Source = source;
        }

        public FileLink Source { get; }

        public static ProductStructure CreateProductStructure(Document document, FileLink source) => new ProductStructure(document, source);

        public void UpdateStructure()
        {
        }

        private readonly System.Collections.Generic.List<RowElement> rows = new System.Collections.Generic.List<RowElement>();

        private readonly Data.ProductStructure.Scheme scheme = new Data.ProductStructure.Scheme();

        internal void AddRow(RowElement row)
        {
            rows.Add(row);
        }

        public RowElement[] GetAllRowElements() => rows.ToArray();

        public Data.ProductStructure.Scheme GetScheme() => scheme;

        /// <summary>Marks the structure as changed for the host's next regeneration; the stand-in has nothing to rebuild.</summary>
        public void MarkChanged()
        {
        }

        private readonly System.Collections.Generic.List<RowElementGroup> rowElementGroups = new System.Collections.Generic.List<RowElementGroup>();

        public RowElementGroup[] GetRowElementGroups() => rowElementGroups.ToArray();
    }
}
