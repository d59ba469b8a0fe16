// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>A path along edges; its reference point is the start of the first edge, or the end of the last when reversed.</summary>
    public class EdgePath : Path3D
    {
        public EdgePath(Document document) : base(document)
        {
        }

        public List<ModelEdge> Edges { get; } = new List<ModelEdge>();

        public override PathGeometry Geometry
        {
            get
            {
                if (Edges.Count == 0)
                {
                    return new PathGeometry(null);
                }
                Point3D point = Reverse ? Edges.Last().Points.Last() : Edges.First().Points.First();
                return new PathGeometry(new BasePoint3D(point.X, point.Y, point.Z));
            }
        }
    }
}
