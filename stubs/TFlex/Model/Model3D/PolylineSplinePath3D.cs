// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>A 3D path through points.</summary>
    public class PolylineSplinePath3D : SplinePath3D
    {
        public PolylineSplinePath3D(Document document) : base(document) { }

        /// <summary>True when the path closes from its last point back to its first.</summary>
        public bool Periodic { get; set; }

        protected override bool Closed => Periodic;
    }
}
