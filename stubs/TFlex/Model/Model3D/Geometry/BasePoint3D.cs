// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>Three coordinates; the common base of points and directions.</summary>
    public abstract class BasePoint3D
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        protected BasePoint3D() { }

        protected BasePoint3D(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double Distance(BasePoint3D other) => Math.Sqrt((X - other.X) * (X - other.X) + (Y - other.Y) * (Y - other.Y) + (Z - other.Z) * (Z - other.Z));

        /// <summary>The vector from b to a.</summary>
        public static Direction operator -(BasePoint3D a, BasePoint3D b) => new Direction(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public override string ToString() => "(" + X + "; " + Y + "; " + Z + ")";
    }
}
