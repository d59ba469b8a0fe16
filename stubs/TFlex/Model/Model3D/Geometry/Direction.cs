// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Model.Model3D.Geometry
{
    public class Direction
    {
        public Direction(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Direction(Direction other) : this(other.X, other.Y, other.Z)
        {
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }

        public Direction CrossProduct(Direction other) => new Direction(Y * other.Z - Z * other.Y, Z * other.X - X * other.Z, X * other.Y - Y * other.X);

        /// <summary>A zero vector stays zero.</summary>
        public Direction NormalizedVector()
        {
            double length = Math.Sqrt(X * X + Y * Y + Z * Z);
            return length == 0 ? new Direction(0, 0, 0) : new Direction(X / length, Y / length, Z / length);
        }
    }
}
