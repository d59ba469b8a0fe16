// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A parametric curve of model geometry.</summary>
    public class BaseCurve
    {
        /// <summary>The point at the parameter; a plain curve has none.</summary>
        public virtual Point3D Eval(double t) => null;

        /// <summary>The unit tangent at the parameter; a plain curve has none.</summary>
        public virtual Direction Tangent(double t) => null;

        /// <summary>The curve's length over the parameter range, summed over 64 chords of Eval; 0 when the curve has no points.</summary>
        public virtual double Length(BaseInterval interval)
        {
            double length = 0.0;
            Point3D previous = Eval(interval.Start);
            for (int i = 1; i <= 64 && previous != null; i++)
            {
                Point3D next = Eval(interval.Start + (interval.End - interval.Start) * i / 64.0);
                length += previous.Distance(next);
                previous = next;
            }
            return length;
        }

        /// <summary>
        /// The points where this curve, over its interval, meets the other over its one; computed for two lines and for two
        /// circles in one plane, else none. Null when they do not meet.
        /// </summary>
        public IntersectCurveData IntersectCurve(BaseInterval interval, BaseCurve other, BaseInterval otherInterval, bool thisBounded, object thisOptions, bool otherBounded, object otherOptions)
        {
            IntersectCurveData result = new IntersectCurveData();
            const double eps = 1e-9;
            if (this is BaseLineCurve l1 && other is BaseLineCurve l2)
            {
                Direction d1 = l1.Line.Direction, d2 = l2.Line.Direction;
                Direction r = l1.Line.Origin - l2.Line.Origin;
                double b = d1.DotProduct(d2), det = 1 - b * b;
                if (Math.Abs(det) > eps)
                {
                    double s = (b * d2.DotProduct(r) - d1.DotProduct(r)) / det;
                    double t = (d2.DotProduct(r) - b * d1.DotProduct(r)) / det;
                    Point3D p1 = l1.Eval(s), p2 = l2.Eval(t);
                    if (p1.Distance(p2) < 1e-7 && s >= interval.Start - eps && s <= interval.End + eps && t >= otherInterval.Start - eps && t <= otherInterval.End + eps)
                    {
                        result.Add(new IntersectCurveData.Intersection(p1) { Param2 = t, Param1 = s });
                    }
                }
            }
            else if (this is BaseCircleCurve c1 && other is BaseCircleCurve c2)
            {
                Direction between = c2.Center - c1.Center;
                double d = between.Magnitude;
                if (c1.Normal.CrossProduct(c2.Normal).Magnitude < eps && Math.Abs(between.DotProduct(c1.Normal)) < 1e-7 && d > eps
                    && d <= c1.Radius + c2.Radius + 1e-7 && d >= Math.Abs(c1.Radius - c2.Radius) - 1e-7)
                {
                    Direction u = between / d;
                    double a = (c1.Radius * c1.Radius - c2.Radius * c2.Radius + d * d) / (2 * d);
                    double h = Math.Sqrt(Math.Max(0.0, c1.Radius * c1.Radius - a * a));
                    Point3D foot = c1.Center + u * a;
                    Direction across = c1.Normal.CrossProduct(u) * h;
                    result.Add(new IntersectCurveData.Intersection(foot + across) { Param2 = AngleOn(c2, foot + across), Param1 = AngleOn(c1, foot + across) });
                    if (h > 1e-7)
                    {
                        result.Add(new IntersectCurveData.Intersection(foot - across) { Param2 = AngleOn(c2, foot - across), Param1 = AngleOn(c1, foot - across) });
                    }
                }
            }
            return result.Count == 0 ? null : result;
        }

        /// <summary>
        /// The range of the curve's parameter from the first point to the second (each taken at its foot on the curve):
        /// worked out for lines (distance along the unit direction) and circles (angle from the X direction).
        /// </summary>
        public BaseInterval Interval(BasePoint3D start, BasePoint3D end)
        {
            if (this is BaseLineCurve line)
            {
                Direction d = line.Line.Direction.NormalizedVector();
                return new Interval((start - line.Line.Origin).DotProduct(d), (end - line.Line.Origin).DotProduct(d));
            }
            if (this is BaseCircleCurve circle)
            {
                double from = AngleOn(circle, start);
                double to = AngleOn(circle, end);
                return new Interval(from, to <= from ? to + 2 * Math.PI : to);
            }
            throw new NotSupportedException("The stand-in works out parameter ranges of lines and circles only.");
        }

        /// <summary>The angle of the point about the circle's normal from its X direction, in [0, 2π).</summary>
        private static double AngleOn(BaseCircleCurve circle, BasePoint3D point)
        {
            Direction r = point - circle.Center;
            double angle = Math.Atan2(r.DotProduct(circle.YDirection), r.DotProduct(circle.XDirection));
            return angle < 0 ? angle + 2 * Math.PI : angle;
        }

        /// <summary>
        /// Adds points along the curve to the list. The stand-in knows the parameter range of circles only (a full turn in
        /// 64 chords); other curves add no points.
        /// </summary>
        public void EvalPolyline(double tolerance, double angularTolerance, ref List<Point3D> points)
        {
            if (points == null)
                points = new List<Point3D>();
            if (this is BaseCircleCurve)
            {
                for (int i = 0; i <= 64; i++)
                    points.Add(Eval(2 * Math.PI * i / 64.0));
            }
        }

        /// <summary>The curve parameter at the given share of the curve's length; the stand-in's curves run evenly, so it is the same value.</summary>
        public double ConvertParamByLengthRatio(double ratio) => ratio;

        /// <summary>Where the curve over its interval meets the other over its one, both bounded.</summary>
        public IntersectCurveData IntersectCurve(BaseInterval interval, BaseCurve other, BaseInterval otherInterval)
        {
            return IntersectCurve(interval, other, otherInterval, true, null, true, null);
        }

        /// <summary>The parameter of the point's foot on the curve (lines and circles, as Interval).</summary>
        public double Parameterize(BasePoint3D point)
        {
            return Interval(point, point).Start;
        }

        /// <summary>The binormal at the parameter; a plain curve has none.</summary>
        public virtual Direction Binormal(double t) => null;

        /// <summary>The derivatives at the parameter up to the given order; the stand-in gives the first one (the tangent) only.</summary>
        public Direction[] Derivative(double t, int order)
        {
            Direction[] result = new Direction[Math.Max(1, order)];
            result[0] = Tangent(t);
            return result;
        }

        /// <summary>Brings the curve up to date after its data were changed; the stand-in works its points out when asked, so nothing is kept to renew.</summary>
        public virtual void Update()
        {
        }
    }
}
