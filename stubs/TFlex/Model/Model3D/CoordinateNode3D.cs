// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>A 3D node at given coordinates, in the document's units.</summary>
    public class CoordinateNode3D : ModelObject
    {
        public CoordinateNode3D(Document document) : base(document)
        {
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }

        public Node3DGeometry Geometry => new Node3DGeometry(new ModelPoint3D(X, Y, Z));
    }
}
