using System;
// Stand-in of the CAD host's API (see README).
namespace TFlex.Drawing
{
    /// <summary>A point on a 2D page.</summary>
    public struct Point
    {
        public double X { get; set; }
        public double Y { get; set; }

        public Point(double x, double y) { X = x; Y = y; }

    }
}
