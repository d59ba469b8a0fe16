// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Model.Model3D.Geometry
{
    public class Point3D : BasePoint3D
    {
        public Point3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Point3D(BasePoint3D point) : base(point.X, point.Y, point.Z) { }

        public static Direction operator -(Point3D a, BasePoint3D b) => new Direction(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public static Point3D operator -(Point3D a, BaseDirection b) => new Point3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public static Point3D operator *(Point3D a, double k) => new Point3D(a.X * k, a.Y * k, a.Z * k);

        public Point3D(ModelPoint3D point) : base(point.X, point.Y, point.Z) { }
        public static Point3D operator +(Point3D a, BaseDirection b) => new Point3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
    }
}
