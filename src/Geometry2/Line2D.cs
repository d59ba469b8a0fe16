/*
 * A 2D line stored as an origin and a unit direction, used to evaluate, project and intersect
 * points; FromPoints returns the perpendicular bisector of two points.
 */
using a;
using GeometryTools;
using TFlex.Drawing;

namespace Geometry2
{
    public struct Line2D
    {
        private Point origin;

        private Vector2D direction;

        public Point Origin
        {
            get
            {
                return origin;
            }
        }

        public Vector2D Direction
        {
            get
            {
                return direction;
            }
        }

        public Line2D(Point origin, Vector2D direction)
        {
            this.origin = origin;
            this.direction = direction.Normalized();
        }

        public Point PointAt(double distance)
        {
            return origin + direction * distance;
        }

        public Point ProjectPoint(Point point)
        {
            double distance = GeometryMath.DistanceTo(point, origin);
            Vector2D offset = Vector2D.Difference(point, origin);
            // Length times the cosine of the angle is the signed projection: origin (0,0),
            // direction (1,0) and point (3,4) give 5·0.6 = 3, so the result is (3,0).
            double along = global::System.Math.Cos(Vector2D.AngleBetween(direction, offset)) * distance;
            return PointAt(along);
        }

        public static Point Intersect(Line2D first, Line2D second)
        {
            // Solves for the parameter on the second line with 2D cross products: first (0,0)
            // along (1,0) and second (2,−1) along (0,1) give 1/1, so (2,0); parallel directions
            // make the denominator zero.
            double factor = (first.origin.Y - second.origin.Y) * first.direction.X + (second.origin.X * first.direction.Y - first.origin.X * first.direction.Y);
            factor /= second.direction.Y * first.direction.X - second.direction.X * first.direction.Y;
            return second.origin + second.direction * factor;
        }

        public static Line2D FromPoints(Point start, Point end)
        {
            Line2D line = new Line2D(start, new Vector2D(end.X - start.X, end.Y - start.Y));
            double halfLength = GeometryMath.DistanceTo(start, end) / 2.0;
            // The midpoint becomes the origin and the direction is turned, which gives the
            // perpendicular bisector of start and end.
            Point midpoint = line.PointAt(halfLength);
            line.origin = midpoint;
            line.direction = line.direction.Perpendicular();
            return line;
        }

        public Line2D Copy()
        {
            return new Line2D(new Point(origin.X, origin.Y), direction.Copy());
        }
    }
}
