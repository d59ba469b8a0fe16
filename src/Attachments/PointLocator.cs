using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace Attachments
{
    /// <summary>
    /// The point that stands for a node or an LCS of a bolted connection: the node's point, the LCS's origin (null for a
    /// missing object).
    /// </summary>
    public static class PointLocator
    {
        public static BasePoint3D A(Node3D node) => node?.Geometry.Point;

        public static BasePoint3D A(LCS lcs) => lcs?.Geometry.Origin;
    }
}
