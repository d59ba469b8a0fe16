// Stand-in of the CAD host's API (see README).

namespace TFlex.Model
{
    /// <summary>A layer of a document.</summary>
    public class Layer : ModelObject
    {
        public Layer(Document document) : base(document)
        {
        }

        public bool Hidden { get; set; }

        public bool Frozen { get; set; }

        public bool VisibleOnlyOnFragment { get; set; }

        public bool Screen { get; set; }
    }
}
