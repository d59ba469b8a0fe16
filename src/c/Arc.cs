using System;
using Geometry;

namespace c
{
    /// <summary>
    /// A circle in the plane, its angles counted counterclockwise from its start direction
    /// (the x axis unless one is given).
    /// </summary>
    public class Arc
    {
        private readonly double startAngle;

        public Arc(double radius, Point2D center)
        {
            Radius = radius;
            Center = center;
        }

        public Arc(double radius, Point2D center, Vector2D startDirection) : this(radius, center)
        {
            startAngle = Math.Atan2(startDirection.Y, startDirection.X);
        }

        public double Radius { get; }

        public Point2D Center { get; }

        public Point2D PointAt(double angle)
        {
            double a = startAngle + angle;
            return new Point2D(Center.X + Radius * Math.Cos(a), Center.Y + Radius * Math.Sin(a));
        }

        /// <summary>The angle of the point as seen from the centre, in [0, 2π).</summary>
        public double AngleOf(Point2D point)
        {
            double a = Math.Atan2(point.Y - Center.Y, point.X - Center.X) - startAngle;
            while (a < 0.0)
            {
                a += 2.0 * Math.PI;
            }
            while (a >= 2.0 * Math.PI)
            {
                a -= 2.0 * Math.PI;
            }
            return a;
        }
    }
}
