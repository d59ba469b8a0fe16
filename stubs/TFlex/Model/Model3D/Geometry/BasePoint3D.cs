// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Model.Model3D.Geometry
{
    public class BasePoint3D
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public double Distance(BasePoint3D other)
        {
            double dx = X - other.X, dy = Y - other.Y, dz = Z - other.Z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        public static Direction operator -(BasePoint3D a, BasePoint3D b)
        {
            return new Direction(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }

        public static Point3D operator +(BasePoint3D a, BaseDirection d)
        {
            return new Point3D(a.X + d.X, a.Y + d.Y, a.Z + d.Z);
        }

        public static Point3D operator -(BasePoint3D a, BaseDirection d)
        {
            return new Point3D(a.X - d.X, a.Y - d.Y, a.Z - d.Z);
        }
    }
}
