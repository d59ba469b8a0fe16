using System;
// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A point with the arithmetic of points and vectors.</summary>
    public class BasePoint3D : ModelPoint3D
    {
        public BasePoint3D(double x, double y, double z) : base(x, y, z)
        {
        }

        public static Direction operator -(BasePoint3D a, BasePoint3D b)
        {
            return new Direction(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }

        public static BasePoint3D operator *(BasePoint3D p, AffineTransformation t) => t.Apply(p);

        protected BasePoint3D() { }

        public double Distance(BasePoint3D other)
        {
            double dx = X - other.X, dy = Y - other.Y, dz = Z - other.Z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        public override string ToString() => "(" + X + "; " + Y + "; " + Z + ")";

        public static Point3D operator +(BasePoint3D a, BaseDirection d)
        {
            return new Point3D(a.X + d.X, a.Y + d.Y, a.Z + d.Z);
        }

        public static Point3D operator -(BasePoint3D a, BaseDirection d)
        {
            return new Point3D(a.X - d.X, a.Y - d.Y, a.Z - d.Z);
        }

        public double Distance(ModelPoint3D other) => Distance(new BasePoint3D(other.X, other.Y, other.Z));

        public bool Valid => !double.IsNaN(X) && !double.IsNaN(Y) && !double.IsNaN(Z);
    }
}
