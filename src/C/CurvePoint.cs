using System;
using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;

namespace C
{
    /// <summary>
    /// A point on an axis with a frame of three directions. The
    /// plane through the point with the first direction as normal and the second as X axis is the point's
    /// <see cref="Plane"/>: for a crossing of an axis, the trim plane square to the axis there.
    /// </summary>
    public class CurvePoint
    {
        public CurvePoint(BasePoint3D point, BaseDirection first, BaseDirection second, BaseDirection third)
        {
            Point = new Point3D(point);
            FirstAxis = new Axis(Point, first.NormalizedVector());
            SecondAxis = new Axis(Point, second.NormalizedVector());
            ThirdAxis = new Axis(Point, third.NormalizedVector());
            Plane = new Plane(Point, FirstAxis.Direction, SecondAxis.Direction);
        }

        public Point3D Point { get; }

        public Axis FirstAxis { get; }

        public Axis SecondAxis { get; }

        public Axis ThirdAxis { get; }

        public BasePlane Plane { get; }

        /// <summary>The parameter of the point on the axis it was found on.</summary>
        public double Parameter { get; set; }

        public static explicit operator BasePoint3D(CurvePoint point) => point.Point;

        /// <summary>
        /// Where two axes meet. Two lines meet where their nearest points coincide; a line or circle meets a circle
        /// where it crosses the circle's plane on the circle. The points carry the first axis's frame.
        /// </summary>
        public static CurvePoint[] Intersect(Axis2 first, Axis2 second)
        {
            const double tolerance = 1e-6;
            var result = new List<CurvePoint>();
            if (first.Kind == CurveKind2.Line && second.Kind == CurveKind2.Line)
            {
                Direction d1 = first.Direction.NormalizedVector(), d2 = second.Direction.NormalizedVector();
                BaseDirection w = first.Origin - second.Origin;
                double b = d1 * d2, d = d1 * w, e = d2 * w, denominator = 1 - b * b;
                if (Math.Abs(denominator) < 1e-12)
                    return result.ToArray();
                double t1 = (b * e - d) / denominator, t2 = (e - b * d) / denominator;
                if (first.PointAt(t1).Distance(second.PointAt(t2)) <= tolerance)
                    result.Add(Crossing(first, t1));
                return result.ToArray();
            }
            Axis2 circle = second.Kind == CurveKind2.Circle ? second : first;
            Axis2 other = ReferenceEquals(circle, second) ? first : second;
            var circlePlane = new Plane(circle.Origin, circle.Direction, ((c.CircleSampler)circle).XDirection);
            foreach (CurvePoint hit in other.IntersectPlane(circlePlane))
            {
                if (Math.Abs(hit.Point.Distance(circle.Origin) - ((c.CircleSampler)circle).Radius) <= tolerance)
                    result.Add(Crossing(first, first.ParameterAt(hit.Point)));
            }
            return result.ToArray();
        }

        private static CurvePoint Crossing(Axis2 axis, double parameter)
        {
            Point3D point = axis.PointAt(parameter);
            Direction tangent = axis.Curve.Tangent(parameter);
            Direction normal = axis.NormalAt(point);
            return new CurvePoint(point, tangent, normal, tangent.CrossProduct(normal)) { Parameter = parameter };
        }

        /// <summary>Whether the axis crosses the plane here or only touches it (a circle tangent to the plane).</summary>
        public EdgeSide Side { get; set; }
    }
}
