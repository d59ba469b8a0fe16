/*
 * Represents a 2D line as an origin and a direction whose length is kept as given; Project,
 * PointAt and IsOnLine normalize the direction on use, and Offset does not.
 */
using Core;

namespace Geometry
{
    public struct Axis2D
    {
        private Point2D _origin;
        private Vector2D _direction;

        public Point2D Origin { get => _origin; set => _origin = value; }
        public Vector2D Direction { get => _direction; set => _direction = value; }

        public Axis2D(Point2D origin, Vector2D d) : this()
        {
            this.Origin = origin;
            this.Direction = d;
        }

        public Axis2D(Axis2D l) : this()
        {
            this.Origin = l.Origin;
            this.Direction = l.Direction;
        }

        /// <summary>
        /// The dot product of the unit direction with the offset gives the signed distance along
        /// the line, so the result is the foot of the perpendicular. Example: origin (0,0),
        /// direction (2,0) and point (3,4) give (3,0).
        /// </summary>
        public Point2D Project(Point2D point)
        {
            Vector2D toPoint = point - this.Origin;
            double param = this.Direction.Normalized() * toPoint.Normalized() * toPoint.Length;

            return this.Origin + this.Direction.Normalized() * param;
        }

        public Point2D PointAt(double param)
        {
            return this.Origin + this.Direction.Normalized() * param;
        }

        public bool IsOnLine(Point2D pt)
        {
            // True when the point lies along Direction in either sense, with the cosine within
            // Tolerances.fstna of 1.
            return System.Math.Abs((pt - this.Origin).Normalized() * this.Direction.Normalized()) >= 1 - (double)Tolerances.fstna;
        }

        /// <summary>
        /// The value scales with the direction's length because the raw direction is used.
        /// </summary>
        public double Offset(Point2D pt)
        {
            return (pt - this.Origin) * this.Direction;
        }

        /// <summary>
        /// Returns the perpendicular bisector, with its origin at the midpoint and its direction p2
        /// - p1 turned 90 degrees. Example: (0,0) and (2,0) give origin (1,0) and direction (0,2).
        /// </summary>
        public static Axis2D FromPoints(Point2D p1, Point2D p2)
        {
            Axis2D l = new Axis2D(p1, new Vector2D(p2.X - p1.X, p2.Y - p1.Y));

            double middleParam = p1.DistanceTo(p2) / 2;

            Point2D middlePt = l.PointAt(middleParam);

            l.Origin = middlePt;
            l.Direction = l.Direction.Perpendicular();

            return l;
        }

        /// <summary>
        /// Finds the parameter along line2 as a ratio of cross products. Parallel directions make
        /// the divisor zero, and double division then gives an infinity or NaN instead of throwing.
        /// </summary>
        public static Point2D Intersect(Axis2D line1, Axis2D line2)
        {
            double x = (line1.Origin.Y - line2.Origin.Y) * line1.Direction.X +
                (line2.Origin.X * line1.Direction.Y - line1.Origin.X * line1.Direction.Y);

            x /= line2.Direction.Y * line1.Direction.X - line2.Direction.X * line1.Direction.Y;

            return line2.Origin + line2.Direction * x;
        }
    }
}
