// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>A 3D path through a list of points.</summary>
    public class SplinePath3D : Path3D
    {
        public SplinePath3D() { }

        public SplinePath3D(Document document) : base(document) { }

        /// <summary>The points the path runs through, in order.</summary>
        public GeometricArray Points { get; } = new GeometricArray();
    }
}
