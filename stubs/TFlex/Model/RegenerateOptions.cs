// Stand-in of the CAD host's API (see README).

namespace TFlex.Model
{
    /// <summary>What a regeneration of a document updates besides its variables.</summary>
    public class RegenerateOptions
    {
        public bool Full { get; set; }

        public bool UpdateAllLinks { get; set; }

        public bool UpdateBillOfMaterials { get; set; }

        public bool Projections { get; set; }

        public bool UpdateProductStructures { get; set; }
    }
}
