using System;
using System.Collections.Generic;
using C;
using TFlex.Model.Model3D.Geometry;

namespace c
{
    /// <summary>
    /// A circular axis (056's obfuscated class, written from its callers): the parameter is the angle in radians
    /// about the normal from the X direction, over one full turn.
    /// </summary>
    public class CircleSampler : Axis2
    {
        public CircleSampler(BaseCircleCurve circle) : base(circle, new Interval(0d, 2d * Math.PI), CurveKind2.Circle)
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
