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

        public double X { get; }

        public double Y { get; }

        public double Z { get; }

        public double Magnitude => Math.Sqrt(X * X + Y * Y + Z * Z);

        public BaseDirection NormalizedVector()
        {
            double m = Magnitude;
            return m == 0 ? new BaseDirection(0, 0, 0) : new BaseDirection(X / m, Y / m, Z / m);
        }

        /// <summary>The dot product.</summary>
        public static double operator *(BaseDirection a, BaseDirection b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

        public static BaseDirection operator *(BaseDirection d, AffineTransformation t) => t.Apply(d);
    }
}
