using System;
using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;

namespace C
{
    /// <summary>
    /// The axis of a profile: a line or a circle with its parameter range.
    /// On a line the parameter is the signed distance from the origin along the unit direction; on a
    /// circle (<see cref="c.CircleSampler"/>) it is the angle about the normal.
    /// </summary>
    public class Axis2
    {
        public Axis2(BasePoint3D origin, BaseDirection direction)
            : this(new LineCurve(new Axis(origin, direction)), new Interval(double.MinValue, double.MaxValue), CurveKind2.Line)
        {
        }

        public Axis2(BaseAxis axis) : this(axis.Origin, axis.Direction)
        {
        }

        public Axis2(Axis2 other) : this(other.Curve, other.Interval, other.Kind)
        {
        }

        protected Axis2(BaseCurve curve, BaseInterval interval, CurveKind2 kind)
        {
            Curve = curve;
            Interval = interval;
            Kind = kind;
        }

        public CurveKind2 Kind { get; }

        public BaseCurve Curve { get; }

        public BaseInterval Interval { get; set; }

        /// <summary>The line's origin; a circle's centre.</summary>
        public virtual BasePoint3D Origin => ((BaseLineCurve)Curve).Line.Origin;

        /// <summary>The line's unit direction; a circle's normal.</summary>
        public virtual BaseDirection Direction => ((BaseLineCurve)Curve).Line.Direction;

        public Point3D PointAt(double parameter) => Curve.Eval(parameter);

        /// <summary>The parameter of the point's projection onto the axis.</summary>
        public virtual double ParameterAt(BasePoint3D point) => (point - Origin) * Direction;

        /// <summary>The nearest point of the axis to the given point.</summary>
        public Point3D Project(BasePoint3D point) => PointAt(ParameterAt(point));

        /// <summary>The tangent line at the projection of the point.</summary>
        public Axis AxisAt(BasePoint3D point)
        {
            double parameter = ParameterAt(point);
            return new Axis(PointAt(parameter), Curve.Tangent(parameter));
        }

        /// <summary>
        /// The unit normal at the projection of the point: on a circle towards the centre; on a line, which has
        /// none of its own, a unit direction square to it.
        /// </summary>
        public virtual Direction NormalAt(BasePoint3D point)
        {
            Direction d = Direction.NormalizedVector();
            Direction other = Math.Abs(d.X) < 0.9 ? new Direction(1, 0, 0) : new Direction(0, 1, 0);
            return d.CrossProduct(other).NormalizedVector();
        }

        /// <summary>The points where the axis crosses the plane: none when a line runs parallel to it.</summary>
        public virtual CurvePoint[] IntersectPlane(BasePlane plane)
        {
            Direction n = plane.Normal.NormalizedVector();
            double along = Direction * n;
            if (Math.Abs(along) < 1e-12)
                return new CurvePoint[0];
            double parameter = ((plane.Origin - Origin) * n) / along;
            return new[] { CrossingAt(parameter) };
        }

        /// <summary>The point at the parameter with its frame: the tangent, the normal and the trim plane square to the axis.</summary>
        protected CurvePoint CrossingAt(double parameter)
        {
            Point3D point = PointAt(parameter);
            Direction tangent = Curve.Tangent(parameter);
            return new CurvePoint(point, tangent, NormalAt(point), tangent.CrossProduct(NormalAt(point))) { Parameter = parameter };
        }

        /// <summary>
        /// The point of the axis nearest to the given line (the foot of their common perpendicular); none when the
        /// two run parallel.
        /// </summary>
        public virtual Point3D[] NearestPoints(BaseAxis axis)
        {
            Direction d = Direction.NormalizedVector();
            Direction e = axis.Direction.NormalizedVector();
            double wx = Origin.X - axis.Origin.X, wy = Origin.Y - axis.Origin.Y, wz = Origin.Z - axis.Origin.Z;
            double b = d.X * e.X + d.Y * e.Y + d.Z * e.Z;
            double dw = d.X * wx + d.Y * wy + d.Z * wz;
            double ew = e.X * wx + e.Y * wy + e.Z * wz;
            double denominator = 1.0 - b * b;
            if (Math.Abs(denominator) < 1e-12)
                return new Point3D[0];
            double t = (b * ew - dw) / denominator;
            return new[] { new Point3D(Origin.X + d.X * t, Origin.Y + d.Y * t, Origin.Z + d.Z * t) };
        }

        /// <summary>The points where the axis crosses the cylinder's surface, in order along the axis; none when it misses.</summary>
        public virtual Point3D[] IntersectSurface(BaseCylinderSurface cylinder)
        {
            Direction d = Direction.NormalizedVector();
            Direction a = cylinder.Axis.Direction.NormalizedVector();
            double wx = Origin.X - cylinder.Axis.Origin.X, wy = Origin.Y - cylinder.Axis.Origin.Y, wz = Origin.Z - cylinder.Axis.Origin.Z;
            double da = d.X * a.X + d.Y * a.Y + d.Z * a.Z;
            double wa = wx * a.X + wy * a.Y + wz * a.Z;
            double px = d.X - da * a.X, py = d.Y - da * a.Y, pz = d.Z - da * a.Z;
            double qx = wx - wa * a.X, qy = wy - wa * a.Y, qz = wz - wa * a.Z;
            double qa = px * px + py * py + pz * pz;
            double qb = 2.0 * (px * qx + py * qy + pz * qz);
            double qc = qx * qx + qy * qy + qz * qz - cylinder.Radius * cylinder.Radius;
            double discriminant = qb * qb - 4.0 * qa * qc;
            if (qa < 1e-12 || discriminant < 0.0)
                return new Point3D[0];
            double root = Math.Sqrt(discriminant);
            var points = new List<Point3D>();
            foreach (double t in new[] { (-qb - root) / (2.0 * qa), (-qb + root) / (2.0 * qa) })
                points.Add(new Point3D(Origin.X + d.X * t, Origin.Y + d.Y * t, Origin.Z + d.Z * t));
            return points.ToArray();
        }

        /// <summary>The tangent line at the given parameter.</summary>
        public Axis AxisAtParameter(double parameter) => new Axis(PointAt(parameter), Curve.Tangent(parameter));

        /// <summary>
        /// The axis restarted at the point. A line keeps its course and starts at the foot of the point; a circle
        /// turns about the same axis through the point (its radius the point's distance from that axis). With
        /// fromPoint the parameters count from there and the interval moves with them; without it the axis keeps
        /// its own parameter start.
        /// </summary>
        public virtual Axis2 RestartAt(BasePoint3D point, bool fromPoint)
        {
            double start = ParameterAt(point);
            if (!fromPoint)
                return new Axis2(Curve, Interval, Kind);
            var line = new LineCurve(new Axis(PointAt(start), Direction));
            return new Axis2(line, new Interval(Interval.Start - start, Interval.End - start), Kind);
        }

        /// <summary>The point at the start of the axis's interval.</summary>
        public Point3D StartPoint() => PointAt(Interval.Start);

        /// <summary>A copy of the axis with its own interval.</summary>
        public virtual Axis2 Copy() => new Axis2(Curve, new Interval(Interval.Start, Interval.End), Kind);
    }
}
