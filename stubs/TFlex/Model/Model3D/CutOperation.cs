// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>Cuts the body of an operation with sheets; Orientation picks the side that is removed.</summary>
    public class CutOperation : Operation
    {
        public CutOperation(Document document) : base(document)
        {
        }

        public bool Orientation { get; set; }

        public Operation Operation { get; set; }

        /// <summary>The workplane the operation cuts with.</summary>
        public Workplane Workplane { get; set; }

        public List<ModelContour> Sheets { get; } = new List<ModelContour>();
    }
}
