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

        public Direction CrossProduct(BaseDirection other)
        {
            return new Direction(Y * other.Z - Z * other.Y, Z * other.X - X * other.Z, X * other.Y - Y * other.X);
        }

        public double DotProduct(BaseDirection other)
        {
            return X * other.X + Y * other.Y + Z * other.Z;
        }

        public static Direction operator +(BaseDirection a, BaseDirection b)
        {
            return new Direction(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }

        public static Direction operator -(BaseDirection a, BaseDirection b)
        {
            return new Direction(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }

        public static Direction operator *(BaseDirection d, double f)
        {
            return new Direction(d.X * f, d.Y * f, d.Z * f);
        }

        public static Direction operator /(BaseDirection d, double f)
        {
            return new Direction(d.X / f, d.Y / f, d.Z / f);
        }

        public static Direction operator -(BaseDirection a) => new Direction(-a.X, -a.Y, -a.Z);

        public Direction MakeOrtho()
        {
            // A unit direction perpendicular to this one, taken against the axis it is least aligned with.
            BaseDirection other = Math.Abs(X) <= Math.Abs(Y) && Math.Abs(X) <= Math.Abs(Z) ? new Direction(1, 0, 0) : Math.Abs(Y) <= Math.Abs(Z) ? new Direction(0, 1, 0) : new Direction(0, 0, 1);
            return CrossProduct(other).NormalizedVector();
        }

        /// <summary>The model object the direction was taken from (an edge, axis or face), or null for a plain vector.</summary>
        public ModelObject Owner { get; set; }

        /// <summary>Lies on one line with the other direction: same or opposite sense (cross product of the unit vectors near zero).</summary>
        public bool Colinear(BaseDirection other)
        {
            if (other == null || Length == 0 || other.Length == 0) return false;
            return NormalizedVector().CrossProduct(other.NormalizedVector()).Length < 1e-9;
        }
    }
}
