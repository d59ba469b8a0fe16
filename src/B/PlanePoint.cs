using System;

namespace B
{
    /// <summary>A point in a workplane's own coordinates (what WorkplaneProjector gives): GetX() along its X axis, GetY() along its Y.</summary>
    public class PlanePoint
    {
        private readonly double x;
        private readonly double y;

        public PlanePoint(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public double GetX() => x;

        public double GetY() => y;
    }
}
