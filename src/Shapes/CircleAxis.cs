/*
 * Wraps a CircleCurve as an AxisFrame so a circle can be queried like other frames: points and
 * tangent axes by angle, the angle of a point, closest points, radial directions and coaxial
 * tests. Every query rebuilds a local plane from the circle's center, normal and semi-axis and
 * works in its 2D coordinates before mapping back to 3D, so PointAt, AngleOf and AxisAt share one
 * parametrization. The base frame axis set by each constructor is not the circle's own center and
 * normal; the new Center and Normal hide it and report the circle's values.
 */
using System;
using a;
using Core;
using TFlex.Model.Model3D.Geometry;
using Point2D = Geometry.Point2D;
using Vector2D = Geometry.Vector2D;

namespace Shapes
{
    public class CircleAxis : AxisFrame
    {
        /// <summary>
        /// The circle every query uses; ToCurve hands out this same instance.
        /// </summary>
        private CircleCurve _circleCurve;

        /// <summary>
        /// Hides the base frame's center, which the constructors set to a point on the circle
        /// rather than its center.
        /// </summary>
        public new BasePoint3D Center => _circleCurve.Center;

        public new BaseDirection Normal => _circleCurve.Normal;

        public BaseDirection SemiAxis => _circleCurve.SemiAxis;

        public double Radius => _circleCurve.Radius;

        public override CurveKind2 Kind => CurveKind2.Circle;

        /// <summary>
        /// [0, 2 * PI]
        /// </summary>
        public override BaseInterval Domain =>
            new Interval(0, System.Math.PI * 2);

        /// <summary>
        /// The given center becomes the frame origin and the circle center is moved radius units
        /// against yDirection, so the given point lies on the circle; e.g. center (0,0,0), y
        /// (0,1,0), radius 2 gives circle center (0,-2,0).
        /// </summary>
        public CircleAxis(BasePoint3D center, BaseDirection normal, BaseDirection xDirection,
            BaseDirection yDirection, double radius)
            : base(new Axis(center, normal))
        {
            Point3D c = center + ((BaseDirection)yDirection.NormalizedVector() * -radius);
            _circleCurve = new CircleCurve(radius, c, xDirection.NormalizedVector(), yDirection.NormalizedVector());
        }

        /// <summary>
        /// The circle center is placed radius units from the axis origin along the unit cross
        /// product of xAxis and the axis direction, so the axis origin lies on the circle.
        /// </summary>
        public CircleAxis(BaseAxis baseAxis, double radius, BaseDirection xAxis)
            : base(baseAxis)
        {
            Direction dir = xAxis.CrossProduct(baseAxis.Direction);
            Point3D c = baseAxis.Origin + ((BaseDirection)((BaseDirection)dir).NormalizedVector() * radius);
            _circleCurve = new CircleCurve(radius, c, new Direction(xAxis), dir);
        }

        /// <summary>
        /// The frame axis starts at the circle point radius units along the semi-axis from the
        /// center and runs along SemiAxis × Normal.
        /// </summary>
        public CircleAxis(CircleCurve circleCurve)
            : base(new Axis(circleCurve.Center + ((BaseDirection)(circleCurve.SemiAxis * circleCurve.Radius)),
                  circleCurve.SemiAxis.CrossProduct(circleCurve.Normal)))
        {
            _circleCurve = circleCurve;
        }

        /// <summary>
        /// Projects p into the circle plane, takes the unit direction from the center to that
        /// projection, and steps out from the center by the radius.
        /// </summary>
        public override Point3D ClosestPoint(BasePoint3D p)
        {
            var plane = new PageCache(new Plane(_circleCurve.Center, _circleCurve.Normal, _circleCurve.SemiAxis));
            Direction dir = ((BasePoint3D)plane.PointProjection(p)) - _circleCurve.Center;
            return _circleCurve.Center + ((BaseDirection)((BaseDirection)dir).NormalizedVector() * _circleCurve.Radius);
        }

        /// <summary>
        /// The angle comes from the cosine against the local semi-axis, clamped to [-1, 1] so
        /// rounding cannot push Acos out of its domain; the sign comes from the side of the
        /// perpendicular, rounded to 5 places so points on the semi-axis line stay non-negative.
        /// Results therefore lie in [-π, π] rather than Domain, which PointAt still accepts because
        /// cos and sin repeat every 2π.
        /// </summary>
        public override double AngleOf(BasePoint3D p)
        {
            var plane = new PageCache(new Plane(_circleCurve.Center, _circleCurve.Normal, _circleCurve.SemiAxis));
            Point2D pt = plane.ConvertPoint(p, true);
            Point2D zero = new Point2D(0, 0);
            var axis = plane.ToLocalAxis(new Axis(_circleCurve.Center, _circleCurve.SemiAxis));
            Vector2D pt2 = pt - zero;
            var xDir = axis.Direction;
            xDir = xDir.Perpendicular();
            var v1 = xDir.Normalized();
            xDir = axis.Direction;
            var cos = (xDir.Normalized() * pt2.Normalized());
            var dot = System.Math.Round((v1 * pt2.Normalized()), 5);
            double param = System.Math.Acos(System.Math.Max(-1.0, System.Math.Min(1.0, cos)));

            if (dot < 0)
            {
                param = -param;
            }
            return param;
        }

        /// <summary>
        /// Works in the circle plane's 2D coordinates with the center at the origin; e.g. t = π/2
        /// and radius 2 give (0, 2) before mapping back to 3D.
        /// </summary>
        public override Point3D PointAt(double t)
        {
            var plane = new PageCache(new Plane(_circleCurve.Center, _circleCurve.Normal, _circleCurve.SemiAxis));
            double x = System.Math.Cos(t) * Radius;
            double y = System.Math.Sin(t) * Radius;
            return plane.ToPoint3D(new Point2D(x, y));
        }

        /// <summary>
        /// Builds a circle coaxial with this one through p: its center is p's foot on the axis
        /// through Center along Normal, and its radius is p's distance from that foot.
        /// </summary>
        public override AxisFrame CircleThrough(BasePoint3D p, bool updateDirection = false)
        {
            Point3D p1 = new AxisFrame(Center, Normal).ClosestPoint(p);
            double r = p.Distance(p1);
            Direction dir = ((BaseDirection)(p - p1)).NormalizedVector();
            return new CircleAxis(new CircleCurve(r, p1, new Direction(Normal), dir));
        }

        /// <summary>
        /// Rotates the 2D radial vector a quarter turn, (x, y) to (-y, x), to get the tangent; e.g.
        /// radial (1, 0) gives tangent (0, 1). The axis starts on the circle at angle t.
        /// </summary>
        public override Axis AxisAt(double t = 0)
        {
            Point3D p = PointAt(t);
            Direction normal = p - Center;
            var plane = new PageCache(new Plane(_circleCurve.Center, _circleCurve.Normal, _circleCurve.SemiAxis));
            var dir = plane.ToLocalVector(normal);
            var pt2 = new Vector2D(-dir.Y, dir.X);
            Direction tangentDir = plane.ToDirection(pt2);
            return new Axis(p, tangentDir);
        }

        /// <summary>
        /// Crossing the tangent with the normal gives a radial vector; it is flipped when its dot
        /// with the outward unit radius is at most 1e-05, so the result points away from Center.
        /// </summary>
        public override Direction DirectionAt(Point3D p)
        {
            var axis = AxisThrough(p);
            var tangent = axis.Direction.CrossProduct(Normal);
            if (((BaseDirection)(axis.Origin - Center)).NormalizedVector() * tangent <= 1e-05)
                tangent = tangent * -1;
            return tangent;
        }

        /// <summary>
        /// A null point yields the tangent axis at angle 0; otherwise the tangent axis at p's
        /// angle.
        /// </summary>
        public override Axis AxisThrough(Point3D p = null)
        {
            if (p == null)
            {
                return AxisAt(0);
            }

            return AxisAt(AngleOf(p));
        }

        public static CircleAxis Create(BasePoint3D center, BaseDirection normal, BaseDirection xDirection,
            BaseDirection yDirection, double radius)
        {
            return null;
        }

        public override BaseCurve ToCurve()
        {
            return _circleCurve;
        }

        /// <summary>
        /// The copy holds the same CircleCurve object, not a duplicate of it.
        /// </summary>
        public override AxisFrame Copy()
        {
            return new CircleAxis(_circleCurve);
        }

        public bool IsCoaxial(CircleAxis circle)
        {
            var dot = Normal * circle.Normal;
            // Normals within 1e-05 of parallel or antiparallel both count as coaxial when the
            // other center lies on this axis.
            Point3D onAxis = new AxisFrame(Center, Normal).ClosestPoint(circle.Center);
            if ((1 - System.Math.Abs(dot)) < 1e-05 && circle.Center.Distance(onAxis) < 1e-05)
                return true;
            return false;
        }
    }
}
