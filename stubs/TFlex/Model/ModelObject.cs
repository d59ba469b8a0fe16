// Stand-in of the CAD host's API (see README).
namespace TFlex.Model
{
    /// <summary>An object of a document; it is kept by the document it is created in.</summary>
    public abstract class ModelObject
    {
        protected ModelObject(Document document)
        {
            Document = document;
            document.Register(this);
        }

        public Document Document { get; }

        public bool VisibleInScene { get; set; } = true;

        public bool Auxiliary { get; set; }

        public virtual bool Regenerate(bool full) => true;
    }
}
