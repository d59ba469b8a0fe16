/*
 * Frame2D holds an x axis and a y axis that share one origin. Apply reads local coordinates from
 * each axis's Offset. ApplyLinear goes the other way, building a point from the origin plus the
 * axis directions weighted by the coordinates. TransformRay maps an axis through both.
 */
using Geometry;

namespace Core
{
    public class Frame2D
    {
        private Axis2D xAxis;
        private Axis2D yAxis;

        public Frame2D(Point2D origin, Vector2D direction)
        {
            // The y direction is the perpendicular of the x direction, and both are normalised.
            this.xAxis = new Axis2D(origin, direction.Normalized());
            this.yAxis = new Axis2D(origin, direction.Perpendicular().Normalized());
        }

        public Frame2D(Point2D origin, Vector2D xDirection, Vector2D yDirection)
        {
            // Directions are stored as given, without normalising, so ApplyLinear scales by their
            // lengths.
            this.xAxis = new Axis2D(origin, xDirection);
            this.yAxis = new Axis2D(origin, yDirection);
        }

        public Point2D Apply(Point2D point)
        {
            double x = this.xAxis.Offset(point);
            double y = this.yAxis.Offset(point);

            return new Point2D(x, y);
        }

        public Vector2D ApplyVector(Vector2D vector)
        {
            // The vector is mapped as the point it reaches from the x axis's Origin, so Apply serves
            // points and vectors alike.
            Point2D shifted = new Point2D(this.xAxis.Origin + vector);
            Point2D local = this.Apply(shifted);

            return new Vector2D(local.X, local.Y);
        }

        public Point2D ApplyLinear(Point2D point)
        {
            // Only the x axis's origin is used; both constructors give the two axes the same
            // origin.
            return this.xAxis.Origin + this.xAxis.Direction * point.X + this.yAxis.Direction * point.Y;
        }

        public Point2D ApplyCoordinates(double x, double y)
        {
            return this.ApplyLinear(new Point2D(x, y));
        }

        public Axis2D TransformRay(Axis2D axis)
        {
            Point2D origin = this.Apply(axis.Origin);
            Vector2D direction = this.ApplyVector(axis.Direction);

            // The mapped direction is normalised again, so the returned axis has unit direction
            // even if the frame's axes are not unit length.
            return new Axis2D(origin, new Vector2D(direction.X, direction.Y).Normalized());
        }
    }
}
