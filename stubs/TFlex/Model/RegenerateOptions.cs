// Stand-in of the CAD host's API (see README).

namespace TFlex.Model
{
    /// <summary>How a document is regenerated.</summary>
    public class RegenerateOptions
    {
        /// <summary>True for a full regeneration of every object.</summary>
        public bool Full { get; set; }

        public bool UpdateAllLinks { get; set; }

        public bool UpdateBillOfMaterials { get; set; }

        public bool Projections { get; set; }

        public bool UpdateProductStructures { get; set; }

        public bool UpdateDrawingViews { get; set; }

        public bool UpdateSymbols { get; set; }

        public bool NotifyPlugins { get; set; }
    }
}
