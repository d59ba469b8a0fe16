/*
 * Models the band between two circles whose matching points are joined by straight rulings, and
 * finds where an AxisFrame meets it. The constructor aligns the second circle's orientation to the
 * first so the same angle picks corresponding points on both. The angle range [0, 2π] is cut into
 * slices of π/32, the last clipped at 2π; each slice becomes a CurveSegment that approximates the
 * band by a plane and searches it for a contact, and Intersect gathers the contacts found.
 * CurveSegment's plane and ranges are all set by SetAll from the two circles and the slice's
 * angles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using a;
using Core;
using Shapes;
using TFlex.Model.Model3D.Geometry;
using IntersectionPoint = Core.IntersectionPoint;

namespace Shapes
{
    public class CircleSweep : CurvePairBase
    {
        private CircleAxis c1;
        private CircleAxis c2;

        /// <summary>
        /// Normal and semi-axis dot products are rounded to 5 places; if either differs from 1 by
        /// more than 1e-05, antiparallel directions with dot -1 included, c2 is rebuilt with c1's
        /// Normal and SemiAxis while keeping its own center and radius.
        /// </summary>
        public CircleSweep(CircleAxis c1, CircleAxis c2)
        {
            bool c1Collinear = false;
            bool c2Collinear = false;

            double csDot = System.Math.Round(c1.Normal * c2.Normal, 5);
            double ssDot = System.Math.Round(c1.SemiAxis * c2.SemiAxis, 5);

            if (System.Math.Abs(1 - csDot) > 1e-05)
            {
                c1Collinear = true;
            }
            if (System.Math.Abs(1 - ssDot) > 1e-05)
            {
                c2Collinear = true;
            }

            if (c1Collinear || c2Collinear)
            {
                var n = c1.Normal;
                var sa = c1.SemiAxis;
                c2 = new CircleAxis(new CircleCurve(c2.Radius,
                    new Point3D(c2.Center), new Direction(n), new Direction(sa)));
            }
            this.c1 = c1;
            this.c2 = c2;
        }

        /// <summary>
        /// Builds a contact record at p from the ruling through p's closest points on both circles:
        /// c1's tangent at the first foot, the line frame's Normal, and their cross product as the
        /// band normal there.
        /// </summary>
        public IntersectionPoint SweepPoint(BasePoint3D p)
        {
            var p1 = c1.ClosestPoint(p);
            var p2 = c2.ClosestPoint(p);
            var line = new AxisFrame(new Axis(p1, GeometryTools.GeometryMath.Normalize(p2 - p1)));
            line.ClosestPoint(p);
            var axis1 = c1.AxisThrough(p1);
            var dir2 = axis1.Direction.CrossProduct(line.Normal);
            var pcJoin = new IntersectionPoint(p, dir2, line.Normal, axis1.Direction);
            return pcJoin;
        }

        /// <summary>
        /// Distance from p to the ruling through its closest points on the two circles; zero when p
        /// lies on that ruling.
        /// </summary>
        public double DistanceAt(BasePoint3D p)
        {
            var p1 = c1.ClosestPoint(p);
            var p2 = c2.ClosestPoint(p);
            var line = new AxisFrame(new Axis(p1, GeometryTools.GeometryMath.Normalize(p2 - p1)));
            return line.ClosestPoint(p).Distance(p);
        }

        /// <summary>
        /// Returns one approximating plane per slice, in angle order, using the same slicing as
        /// IntersectOld.
        /// </summary>
        public Plane[] Planes()
        {
            var planes = new List<Plane>();
            var increment = System.Math.PI / 32;
            double i = 0;
            while (i <= System.Math.PI * 2)
            {
                bool last = false;
                double end = (i + increment);
                if (end > Math.PI * 2)
                {
                    end = Math.PI * 2;
                    last = true;
                }
                var intersector =
                    new CurveSegment(c1, c2, new Interval(i, end));
                planes.Add(intersector.Plane);
                i = end;
                if (last)
                    break;
            }

            return planes.ToArray();
        }

        /// <summary>
        /// The CurvePairBase Resolve member forwards to Intersect.
        /// </summary>
        IntersectionSet CurvePairBase.Resolve(AxisFrame frame) => Intersect(frame);
        public IntersectionSet Intersect(AxisFrame c)
        {
            return IntersectOld(c);
        }

        /// <summary>
        /// Slices without a contact are skipped, so the set holds at most one contact per slice, in
        /// angle order.
        /// </summary>
        private IntersectionSet IntersectOld(AxisFrame c)
        {
            var increment = System.Math.PI / 32;
            var joins = new List<IntersectionPoint>();
            double i = 0;
            while (i <= System.Math.PI * 2)
            {
                bool last = false;
                double end = (i + increment);
                if (end > Math.PI * 2)
                {
                    end = Math.PI * 2;
                    last = true;
                }

                var join = new CurveSegment(this.c1, this.c2, new Interval(i, end))
                    .FindContact(c, 0.001);

                if (join != null)
                {
                    joins.Add(join);
                }

                i = end;
                if (last)
                    break;
            }

            GC.Collect();
            return new IntersectionSet(joins, c);
        }
    }
}

namespace Core
{
    /// <summary>
    /// One angular slice of the band, approximated by a plane anchored at c1's start point. Plane
    /// and ranges are computed once in the constructor, so angles changed later through the
    /// properties do not move them.
    /// </summary>
    public class CurveSegment
    {
        private CircleAxis c1;
        private CircleAxis c2;
        /// <summary>
        /// Plane through the start ruling and c1's chord; the Plane property builds a new Plane
        /// from it on every read.
        /// </summary>
        private PageCache mpPlane;
        /// <summary>
        /// Runs from 0 to the chord length along c1 across the slice.
        /// </summary>
        private BaseInterval interval2D;
        /// <summary>
        /// Runs from 0 to the length of the start ruling between the two circles.
        /// </summary>
        private BaseInterval interval;

        public double StartAngle { get; set; }

        public double EndAngle { get; set; }

        public Plane Plane => new Plane(mpPlane);

        public CurveSegment(CircleAxis c1, CircleAxis c2, BaseInterval interval)
        {
            this.c1 = c1;
            this.c2 = c2;
            StartAngle = interval.Start;
            EndAngle = interval.End;
            SetAll();
        }

        public CurveSegment(CircleAxis c1, CircleAxis c2, double startAngle, double endAngle) :
            this(c1, c2, new Interval(startAngle, endAngle))
        {
        }

        /// <summary>
        /// Example: start points pp (0,0,0) on c1 and p2 (0,0,1) on c2 with c1's end point p1
        /// (1,0,0) give in-plane direction (0,0,1), plane normal (0,0,1)×(1,0,0) = (0,1,0), and
        /// both ranges [0, 1]. c2's end point is not used.
        /// </summary>
        private void SetAll()
        {
            var pp = c1.PointAt(StartAngle);
            var p2 = c2.PointAt(StartAngle);
            var p1 = c1.PointAt(EndAngle);
            var dir11 = GeometryTools.GeometryMath.Normalize(p2 - pp);
            var dir12 = dir11.CrossProduct(GeometryTools.GeometryMath.Normalize(p1 - pp));
            this.mpPlane = new PageCache(new Plane(pp, dir12, dir11));
            this.interval = new Interval(0, p2.Distance(pp));
            this.interval2D = new Interval(0, p1.Distance(pp));
        }

        /// <summary>
        /// Projects the frame onto the plane within the two ranges and takes the first result lying
        /// within tolerance of the plane's 2D origin, c1's start point. Failing that it bisects the
        /// slice; a half returns a contact whenever its own projection is non-empty, so the second
        /// half is tried only when the first yields none. The result is null only when this slice's
        /// projection is null or empty.
        /// </summary>
        public IntersectionPoint FindContact(AxisFrame c, double tolerance = 0.001)
        {
            IntersectionPoint joinResult = null;

            IntersectionSet curve = this.mpPlane.ProjectAxisWithRanges(c, this.interval2D, this.interval);

            if (curve != null && curve.Count > 0)
            {
                foreach (var join in curve)
                {
                    if (mpPlane.ConvertPoint(join.Location, true).DistanceTo(new Geometry.Point2D()) <= tolerance)
                    {
                        joinResult = join;
                        break;
                    }
                }

                if (joinResult == null)
                {
                    // Otherwise the angle range is halved and each half is searched in turn;
                    // recursion ends when a half has no projected contacts or the range can no
                    // longer be split.
                    var splitpar = StartAngle + ((EndAngle - StartAngle) / 2);
                    if (splitpar > StartAngle && splitpar < EndAngle)
                    {
                        var middle = new CurveSegment(c1, c2, StartAngle, splitpar);
                        joinResult = middle.FindContact(c, tolerance);
                        if (joinResult == null)
                        {
                            var left = new CurveSegment(c1, c2, splitpar, EndAngle);
                            joinResult = left.FindContact(c, tolerance);
                        }
                    }
                    if (joinResult == null)
                    {
                        // Keeps a projected contact even when none came within tolerance, so a
                        // non-empty projection never yields null.
                        joinResult = curve.ElementAt(0);
                    }
                }
            }
            return joinResult;
        }
    }
}
