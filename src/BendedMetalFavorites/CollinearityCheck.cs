using TFlex.Model.Model3D.Geometry;

namespace BendedMetalFavorites
{
    /// <summary>
    /// The three-point check of a bent beam's placement: three points that lie
    /// on one line (two of them the same among them) lay no arc, so the pick is refused.
    /// </summary>
    internal static class CollinearityCheck
    {
        public static bool AreCollinear(ModelPoint3D first, ModelPoint3D second, ModelPoint3D third)
        {
            double ax = second.X - first.X, ay = second.Y - first.Y, az = second.Z - first.Z;
            double bx = third.X - first.X, by = third.Y - first.Y, bz = third.Z - first.Z;
            double cx = ay * bz - az * by, cy = az * bx - ax * bz, cz = ax * by - ay * bx;
            double cross = System.Math.Sqrt(cx * cx + cy * cy + cz * cz);
            double lengths = System.Math.Sqrt(ax * ax + ay * ay + az * az) * System.Math.Sqrt(bx * bx + by * by + bz * bz);
            return cross <= 1E-09 * (lengths == 0d ? 1d : lengths) || lengths == 0d;
        }
    }
}
