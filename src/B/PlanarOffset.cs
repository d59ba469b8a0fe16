using System;

namespace B
{
    /// <summary>
    /// A point of a profile's section plane (049's bends keep the section's
    /// outline and the profile's anchor offset as these and turn them about a centre).
    /// </summary>
    public class PlanarOffset
    {
        private double x;
        private double y;

        public PlanarOffset(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public PlanarOffset(PlanarOffset other) : this(other.x, other.y)
        {
        }

        public double GetX() => x;

        public double GetY() => y;

        public double A() => x;

        public double a() => y;

        public void A(double value) => x = value;

        public void a(double value) => y = value;

        /// <summary>The point turned about the centre by the angle (radians, counter-clockwise).</summary>
        public PlanarOffset Rotate(PlanarOffset center, double radians)
        {
            double cos = Math.Cos(radians), sin = Math.Sin(radians);
            double dx = x - center.x, dy = y - center.y;
            return new PlanarOffset(center.x + dx * cos - dy * sin, center.y + dx * sin + dy * cos);
        }

        public PlanarOffset A(PlanarOffset center, double radians) => Rotate(center, radians);
    }
}
