// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    public class Node3DGeometry
    {
        public Node3DGeometry(ModelPoint3D point)
        {
            Point = point;
        }

        public ModelPoint3D Point { get; }
    }
}
