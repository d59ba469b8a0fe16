using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace C
{
    /// <summary>
    /// Coordinates in a coordinate system: ToLocal gives a
    /// global point in the coordinates of the LCS (its offsets along the LCS's axes from its origin).
    /// </summary>
    internal static class LcsCoordinates
    {
        public static Point3D ToLocal(LCS lcs, Point3D point)
        {
            LCSGeometry geometry = lcs?.Geometry;
            if (geometry == null || point == null)
                return point;
            var offset = new Direction(point.X - geometry.Origin.X, point.Y - geometry.Origin.Y, point.Z - geometry.Origin.Z);
            return new Point3D(offset * geometry.DirectionX, offset * geometry.DirectionY, offset * geometry.DirectionZ);
        }
    }
}
