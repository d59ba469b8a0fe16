using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace a
{
    /// <summary>
    /// The point a model object stands for (in 020's point/LCS tool): a coordinate system's
    /// origin, a node's point; owned by that object. Null for any other object.
    /// </summary>
    internal static class PointResolver
    {
        public static ModelPoint3D GetPoint(Object3D target)
        {
            BasePoint3D point = (target as LCS)?.Geometry.Origin ?? (target as Node3D)?.Geometry.Point;
            if (point == null)
                return null;
            return new BasePoint3D(point.X, point.Y, point.Z) { Owner = target, Reference = target };
        }
    }
}
