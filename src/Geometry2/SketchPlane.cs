/*
 * Maps between 2D sketch coordinates and a 3D plane. The inherited origin and X axis plus a
 * derived Y axis form the frame. A scale factor multiplies 2D values on the way into 3D and
 * divides them on the way back in ToPoint2D, while ProjectToPoint2D does the inverse without the
 * scale. Static factories build the plane from points or directions, and the batch methods project
 * point sets onto the plane either perpendicularly or along a direction through the inherited
 * LineIntersection.
 */
using System;
using System.Collections.Generic;
using a;
using GeometryTools;
using TFlex.Drawing;
using TFlex.Model.Model3D.Geometry;

namespace Geometry2
{
    [Obsolete("muss neu strukturiert werden")]
    public class SketchPlane : Plane
    {
        public enum PlaneAxis
        {
            Primary = 1,
            Secondary = 2,
            Tertiary = 3
        }

        /// <summary>
        /// Scale between sketch and model units: ToPoint3D and ToAxis multiply by it and ToPoint2D
        /// divides, so zero gives infinite or NaN 2D results.
        /// </summary>
        private double scaleFactor = 1.0;

        /// <summary>
        /// Normally Normal × XAxis from the constructor; FromOriginAndDirections replaces it with
        /// its own normalized Y direction.
        /// </summary>
        private BaseDirection yAxis;

        public double ScaleFactor
        {
            get
            {
                return scaleFactor;
            }
            set
            {
                scaleFactor = value;
            }
        }

        public BaseDirection YAxis
        {
            get
            {
                return yAxis;
            }
        }

        public SketchPlane(BasePlane plane)
            : base(plane)
        {
            // For an orthonormal frame with Normal = XAxis × Y, Normal × XAxis gives that Y, which
            // keeps the axes right-handed.
            yAxis = base.Normal.CrossProduct(base.XAxis);
        }

        public Point3D ToPoint3D(Point point)
        {
            // Example: origin (0,0,0), X (1,0,0), Y (0,1,0) and scale 2 turn the point (3,4) into
            // (6,8,0).
            return new Point3D(base.Origin) + base.XAxis * point.X * scaleFactor + YAxis * point.Y * scaleFactor;
        }

        public Axis ToAxis(Ray ray)
        {
            Point3D origin = ToPoint3D(ray.Origin);
            // The direction is mapped as a vector without the origin and then normalized, so the
            // scale factor moves only the axis position.
            Point3D offset = new Point3D(0.0, 0.0, 0.0);
            offset += base.XAxis * ray.Direction.X * scaleFactor;
            offset += YAxis * ray.Direction.Y * scaleFactor;
            Direction direction = new Direction(offset.X, offset.Y, offset.Z);
            return new Axis(origin, direction.NormalizedVector());
        }

        public Point ToPoint2D(Point3D point3D)
        {
            Point point = default(Point);
            Point3D projected = PointProjection(point3D);
            Axis xAxis = new Axis(new Point3D(base.Origin), base.XAxis);
            Axis axisY = new Axis(new Point3D(base.Origin), YAxis);
            Point3D onXAxis = xAxis.PointProjection(projected);
            Point3D onYAxis = axisY.PointProjection(projected);
            // The distances to the axis projections are magnitudes only, and the sign comes from
            // the dot product of the offset with each axis. A point at Origin − 3·X + 4·Y with
            // scale 2 gives (−1.5, 2).
            Direction offset = projected - base.Origin;
            double xSign = offset * base.XAxis;
            double ySign = offset * YAxis;
            double x = onXAxis.Distance(base.Origin);
            double y = onYAxis.Distance(base.Origin);
            if (xSign < 0.0)
            {
                x *= -1.0;
            }
            if (ySign < 0.0)
            {
                y *= -1.0;
            }
            point.X = x / ScaleFactor;
            point.Y = y / ScaleFactor;
            return point;
        }

        public static SketchPlane FromThreePoints(BasePoint3D origin, BasePoint3D xPoint, BasePoint3D yPoint)
        {
            // Both directions are normalized before the Plane is built; the Y axis is then derived
            // by the SketchPlane constructor rather than taken from yPoint.
            Direction xDirection = (xPoint - origin).NormalizedVector();
            Direction yDirection = (yPoint - origin).NormalizedVector();
            return new SketchPlane(new Plane(origin, xDirection, yDirection));
        }

        /// <summary>
        /// If GeometryMath.IsParallelTo reports on the X direction and the normal, MakeOrtho supplies the
        /// second direction; otherwise it is X x normal.
        /// </summary>
        public static SketchPlane FromPointAndDirection(BasePoint3D origin, BasePoint3D xPoint, Direction normal)
        {
            Direction xDirection = (xPoint - origin).NormalizedVector();
            Direction yDirection;
            // Normalizing is needed because the cross product of unit vectors that are not
            // perpendicular is shorter than 1.
            yDirection = !GeometryMath.IsParallelTo(xDirection, normal) ? xDirection.CrossProduct(normal).NormalizedVector() : xDirection.MakeOrtho();
            return new SketchPlane(new Plane(origin, xDirection, yDirection));
        }

        public static SketchPlane FromOriginAndDirections(BasePoint3D origin, Direction xDirection, Direction yDirection)
        {
            Direction direction = yDirection.CrossProduct(xDirection).NormalizedVector();
            return new SketchPlane(new Plane(origin, direction, xDirection.NormalizedVector()))
            {
                // The initializer runs after the constructor, so this replaces the Y axis that the
                // constructor derived.
                yAxis = yDirection.NormalizedVector()
            };
        }

        public virtual Point ProjectToPoint2D(BasePoint3D point3D)
        {
            Point point = default(Point);
            Point3D projected = PointProjection(point3D);
            // A null projection leaves the result at default(Point).
            if (projected != null)
            {
                Direction direction = (projected - base.Origin).NormalizedVector();
                Axis xAxis = new Axis(base.Origin, base.XAxis);
                Axis axisY = new Axis(base.Origin, YAxis);
                Point3D onXAxis = xAxis.PointProjection(projected);
                Point3D onYAxis = axisY.PointProjection(projected);
                double x = onXAxis.Distance(base.Origin);
                double y = onYAxis.Distance(base.Origin);
                // With the 1E-09 threshold, a direction nearly perpendicular to an axis flips the
                // sign, but the distance along that axis is then near zero.
                if (base.XAxis * direction < 1E-09)
                {
                    x *= -1.0;
                }
                if (YAxis * direction < 1E-09)
                {
                    y *= -1.0;
                }
                point.X = x;
                point.Y = y;
            }
            return point;
        }

        public virtual Vector2D RotateVector(Vector2D vector, double angle)
        {
            Vector2D result = new Vector2D(0.0, 0.0);
            // Counter-clockwise rotation by an angle in radians: (1,0) rotated by π/2 gives about
            // (0,1).
            double cos = Math.Cos(angle);
            double sin = Math.Sin(angle);
            result.X = vector.X * cos - vector.Y * sin;
            result.Y = vector.X * sin + vector.Y * cos;
            return result;
        }

        public List<Point3D> ProjectPointListAlong(List<BasePoint3D> points, BaseDirection direction)
        {
            List<Point3D> result = new List<Point3D>();
            // Each point gets a line through it along the direction, which is intersected with the
            // plane. Every result is added, so the output has one entry per input point, in the
            // same order.
            points.ForEach(point => result.Add(LineIntersection(new Axis(point, direction.NormalizedVector()))));
            return result;
        }

        public Point3D[] IntersectPointsAlong(BasePoint3D[] points, BaseDirection direction)
        {
            List<Point3D> list = new List<Point3D>();
            foreach (BasePoint3D point in points)
            {
                list.Add(LineIntersection(new Axis(point, direction.NormalizedVector())));
            }
            return list.ToArray();
        }

        public Point3D[] ProjectPointArray(BasePoint3D[] points)
        {
            List<Point3D> list = new List<Point3D>();
            foreach (BasePoint3D point in points)
            {
                Point3D projected = PointProjection(point);
                // Null projections are dropped, so the array can be shorter than the input.
                if (projected != null)
                {
                    list.Add(projected);
                }
            }
            return list.ToArray();
        }
    }
}
