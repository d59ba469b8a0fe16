// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>The point of a 3D node.</summary>
    public class Node3DGeometry
    {
        public BasePoint3D Point { get; set; } = new BasePoint3D(0, 0, 0);
    }
}
