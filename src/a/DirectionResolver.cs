using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace a
{
    /// <summary>
    /// The base direction a profile placed along a path turns its section to (in 020's path
    /// tool): a coordinate system's Z axis; for a point object, the direction from the path's start to the point,
    /// made square to the path. Null when the object gives none.
    /// </summary>
    internal static class DirectionResolver
    {
        public static BaseDirection GetBaseDirection(ModelObject source, Document document, Path3D path)
        {
            if (source is LCS lcs)
                return lcs.Geometry.DirectionZ;
            ModelPoint3D point = PointResolver.GetPoint(source as Object3D);
            var line = new BeamDistribution.PathOperation(path);
            Point3D start = line.GetPoint(0);
            Direction tangent = line.GetTangent(0);
            if (point == null || start == null || tangent == null)
                return null;
            Direction offset = new Point3D(point.X, point.Y, point.Z) - start;
            Direction square = offset - tangent * (offset * tangent);
            return square.Magnitude <= 1e-9 ? null : square.NormalizedVector();
        }
    }
}
