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
    }
}
