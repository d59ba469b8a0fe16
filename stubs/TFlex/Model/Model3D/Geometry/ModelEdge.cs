// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>An edge of the model: its points from start to end, in the document's units.</summary>
    public class ModelEdge
    {
        public ModelEdge(IList<Point3D> points)
        {
            Points = points;
        }

        public IList<Point3D> Points { get; }
    }
}
