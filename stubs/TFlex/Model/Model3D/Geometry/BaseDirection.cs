// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A vector in model space.</summary>
    public class BaseDirection
    {
        public BaseDirection(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }

        public double Magnitude => Math.Sqrt(X * X + Y * Y + Z * Z);

        public Direction NormalizedVector()
        {
            double m = Magnitude;
            return m == 0 ? new Direction(0, 0, 0) : new Direction(X / m, Y / m, Z / m);
        }

        /// <summary>The dot product.</summary>
        public static double operator *(BaseDirection a, BaseDirection b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

        public static BaseDirection operator *(BaseDirection d, AffineTransformation t) => t.Apply(d);
        protected BaseDirection() { }

        public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);

        public void Normalize()
        {
            double l = Length;
            if (l == 0) return;
            X /= l; Y /= l; Z /= l;
        }

        public Direction CrossProduct(BaseDirection d) => new Direction(Y * d.Z - Z * d.Y, Z * d.X - X * d.Z, X * d.Y - Y * d.X);

        public double DotProduct(BaseDirection d) => X * d.X + Y * d.Y + Z * d.Z;

        public static Direction operator +(BaseDirection a, BaseDirection b) => new Direction(a.X + b.X, a.Y + b.Y, a.Z + b.Z);

        public static Direction operator -(BaseDirection a, BaseDirection b) => new Direction(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public static Direction operator *(BaseDirection a, double k) => new Direction(a.X * k, a.Y * k, a.Z * k);

        public static Direction operator *(double k, BaseDirection a) => new Direction(a.X * k, a.Y * k, a.Z * k);

        public static Direction operator /(BaseDirection a, double k) => new Direction(a.X / k, a.Y / k, a.Z / k);

        public static Direction operator -(BaseDirection a) => new Direction(-a.X, -a.Y, -a.Z);
    }
}
