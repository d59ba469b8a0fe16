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

        public static BaseDirection operator -(BasePoint3D a, BasePoint3D b) => new Direction(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public static BasePoint3D operator *(BasePoint3D p, AffineTransformation t) => t.Apply(p);

        protected BasePoint3D() { }

        public double Distance(BasePoint3D other) => Math.Sqrt((X - other.X) * (X - other.X) + (Y - other.Y) * (Y - other.Y) + (Z - other.Z) * (Z - other.Z));

        public override string ToString() => "(" + X + "; " + Y + "; " + Z + ")";
        public static Point3D operator +(BasePoint3D a, BaseDirection b) => new Point3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
    }
}
