using System;
using System.Collections.Generic;
using C;
using TFlex.Model.Model3D.Geometry;

namespace c
{
    /// <summary>
    /// A circular axis: the parameter is the angle in radians
    /// about the normal from the X direction, over one full turn.
    /// </summary>
    public class CircleSampler : Axis2
    {
        public CircleSampler(BaseCircleCurve circle) : base(circle, new Interval(0d, 2d * Math.PI), CurveKind2.Circle)
        {
        }

        /// <summary>
        /// The circle of the given radius through the point, about the normal: the first direction is the tangent
        /// at the point, the third points from the point towards the centre. Parameter 0 is at the point and the
        /// angle grows along the tangent (the normal is turned round when it would run the other way).
        /// </summary>
        public CircleSampler(BasePoint3D point, BaseDirection tangent, BaseDirection normal, BaseDirection towardsCentre, double radius)
            : this(new CircleCurve(radius, point + towardsCentre.NormalizedVector() * radius,
                normal.CrossProduct(towardsCentre.NormalizedVector() * -1d) * tangent < 0d ? normal * -1d : normal, towardsCentre.NormalizedVector() * -1d))
        {
        }

        private CircleSampler(BaseCircleCurve circle, BaseInterval interval) : base(circle, interval, CurveKind2.Circle)
        {
        }

        private BaseCircleCurve Circle => (BaseCircleCurve)Curve;

        public double Radius => Circle.Radius;

        public Direction XDirection => Circle.XDirection;

        /// <summary>The centre.</summary>
        public override BasePoint3D Origin => Circle.Center;

        /// <summary>The normal.</summary>
        public override BaseDirection Direction => Circle.Normal;

        /// <summary>The angle of the point about the normal, from 0 up to a full turn.</summary>
        public override double ParameterAt(BasePoint3D point)
        {
            BaseDirection offset = point - Circle.Center;
            double angle = Math.Atan2(offset * Circle.YDirection, offset * Circle.XDirection);
            return angle < 0d ? angle + 2d * Math.PI : angle;
        }

        /// <summary>The unit direction from the circle's point nearest the given point towards the centre.</summary>
        public override Direction NormalAt(BasePoint3D point) => (Circle.Center - PointAt(ParameterAt(point))).NormalizedVector();

        /// <summary>The circle restarted at the point about the same axis (see <see cref="Axis2.RestartAt"/>).</summary>
        public override Axis2 RestartAt(BasePoint3D point, bool fromPoint)
        {
            BaseDirection offset = point - Circle.Center;
            double height = offset * Circle.Normal;
            Point3D centre = Circle.Center + Circle.Normal * height;
            BaseDirection radial = point - centre;
            double radius = Math.Sqrt(radial * radial);
            if (radius < 1e-12)
                return Copy();
            double start = fromPoint ? ParameterAt(point) : 0d;
            Direction xDirection = fromPoint ? radial.NormalizedVector() : XDirection;
            return new CircleSampler(new CircleCurve(radius, centre, Circle.Normal, xDirection), new Interval(Interval.Start - start, Interval.End - start));
        }

        /// <summary>A copy of the circle with its own interval.</summary>
        public override Axis2 Copy() => new CircleSampler(new CircleCurve(Radius, Circle.Center, Circle.Normal, XDirection), new Interval(Interval.Start, Interval.End));

        /// <summary>
        /// Centres the interval on the given angle, keeping its length: a full turn from 0 moved to 1 runs from
        /// 1 - pi to 1 + pi, so an arc across the start of the circle lies in one piece.
        /// </summary>
        public void MoveTo(double parameter)
        {
            double half = (Interval.End - Interval.Start) / 2d;
            Interval = new Interval(parameter - half, parameter + half);
        }

        /// <summary>The points where the circle crosses the plane: none, one where it touches, or two.</summary>
        public override CurvePoint[] IntersectPlane(BasePlane plane)
        {
            Direction n = plane.Normal.NormalizedVector();
            double a = Radius * (Circle.XDirection * n), b = Radius * (Circle.YDirection * n), offset = (Circle.Center - plane.Origin) * n;
            double r = Math.Sqrt(a * a + b * b);
            if (r < 1e-12 || r < Math.Abs(offset))
                return new CurvePoint[0];
            double phi = Math.Atan2(b, a), spread = Math.Acos(Math.Max(-1d, Math.Min(1d, -offset / r)));
            var parameters = spread < 1e-12 ? new[] { phi } : new[] { phi - spread, phi + spread };
            var result = new List<CurvePoint>();
            foreach (double parameter in parameters)
            {
                CurvePoint crossing = CrossingAt(parameter < 0d ? parameter + 2d * Math.PI : parameter);
                crossing.Side = parameters.Length == 1 ? EdgeSide.Point : EdgeSide.Crossing;
                result.Add(crossing);
            }
            return result.ToArray();
        }
    }
}
