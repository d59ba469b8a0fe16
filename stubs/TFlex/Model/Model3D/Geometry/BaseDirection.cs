// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Model.Model3D.Geometry
{
    public class BaseDirection
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public double Magnitude => Math.Sqrt(X * X + Y * Y + Z * Z);

        public Direction NormalizedVector()
        {
            double m = Magnitude;
            return new Direction(X / m, Y / m, Z / m);
        }

        public Direction CrossProduct(BaseDirection other)
        {
            return new Direction(Y * other.Z - Z * other.Y, Z * other.X - X * other.Z, X * other.Y - Y * other.X);
        }

        public double DotProduct(BaseDirection other)
        {
            return X * other.X + Y * other.Y + Z * other.Z;
        }

        public static Direction operator *(BaseDirection d, double f)
        {
            return new Direction(d.X * f, d.Y * f, d.Z * f);
        }

        public static Direction operator +(BaseDirection a, BaseDirection b)
        {
            return new Direction(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }

        public static Direction operator -(BaseDirection a, BaseDirection b)
        {
            return new Direction(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }

        public static double operator *(BaseDirection a, BaseDirection b)
        {
            return a.DotProduct(b);
        }

        public static Direction operator /(BaseDirection d, double f)
        {
            return new Direction(d.X / f, d.Y / f, d.Z / f);
        }

        public Direction MakeOrtho()
        {
            // A unit direction perpendicular to this one, taken against the axis it is least aligned with.
            BaseDirection other = Math.Abs(X) <= Math.Abs(Y) && Math.Abs(X) <= Math.Abs(Z) ? new Direction(1, 0, 0) : Math.Abs(Y) <= Math.Abs(Z) ? new Direction(0, 1, 0) : new Direction(0, 0, 1);
            return CrossProduct(other).NormalizedVector();
        }
    }
}
