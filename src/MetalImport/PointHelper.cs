using System;
using TFlex.Drawing;

namespace MetalImport
{
    internal static class PointHelper
    {
        /// <summary>
        /// Moves a point along its circle about center by the arc length given: counter-clockwise for a positive length.
        /// </summary>
        public static Point GetPointOnArc(Point point, Point center, double arcLength)
        {
            double radius = Math.Sqrt((point.X - center.X) * (point.X - center.X) + (point.Y - center.Y) * (point.Y - center.Y));
            if (radius == 0)
            {
                return new Point(point.X, point.Y);
            }
            double angle = Math.Atan2(point.Y - center.Y, point.X - center.X) + arcLength / radius;
            return new Point(center.X + radius * Math.Cos(angle), center.Y + radius * Math.Sin(angle));
        }
    }
}
