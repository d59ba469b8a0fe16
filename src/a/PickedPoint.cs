using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace a
{
    /// <summary>
    /// The point a picked 3D object stands for (049's profile extrusion takes
    /// its origin from a picked topology reference, 036's placement command the points of picked objects).
    /// </summary>
    public static class PickedPoint
    {
        /// <summary>A node's point, a referenced vertex's point, a coordinate system's origin; null for any other object.</summary>
        public static BasePoint3D Get(Object3D picked)
        {
            switch (picked)
            {
                case Node3D node:
                    return node.Geometry.Point;
                case TopolReference reference when reference.Topol is BaseVertex vertex:
                    return vertex.Point;
                case LCS lcs:
                    return lcs.Geometry.Origin;
            }
            return null;
        }
    }
}
