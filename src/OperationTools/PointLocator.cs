using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace OperationTools
{
    /// <summary>A node's or an LCS's point: 018's Attachments.PointLocator under the command's name.</summary>
    public static class PointLocator
    {
        public static BasePoint3D GetPoint(Node3D node) => Attachments.PointLocator.A(node);

        public static BasePoint3D GetPoint(LCS lcs) => Attachments.PointLocator.A(lcs);
    }
}
