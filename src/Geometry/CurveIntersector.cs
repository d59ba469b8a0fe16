/*
 * Intersects two bounded 2D curves, each a trimmed line, circular arc or elliptic arc, and returns
 * the crossing points with the parameter of each point on both curves. A public dispatcher reads
 * the kind of each curve's Owner and routes to one private overload per pair. Mixed pairs given in
 * reverse order call the opposite overload and swap the two parameters, so Start belongs to the
 * first argument and End to the second. Each solver works on the untrimmed carrier curves, then
 * keeps a point only when its parameters lie inside both curves' intervals or domains. The state
 * becomes Found once a point is kept and stays None otherwise; it is Failed where an overload
 * cannot get the concrete circle, line or ellipse it needs.
 */
using Core;
using a;
using GeometryTools;
using System;
using System.Linq;
using TFlex.Model.Model3D.Geometry;

namespace Geometry
{
    public static class CurveIntersector
    {
        /// <summary>
        /// Only the nine pairs of Line, Circle and Ellipse kinds are routed; any other pair returns
        /// the initial empty result with state None. Each argument is cast with as to the type
        /// matching its Owner's kind, so the chosen overload assumes an ArcCurve for a Circle kind
        /// and a BoundedCurve for an Ellipse kind.
        /// </summary>
        public static IntersectionResult Intersect(Curve2D d, Curve2D e)
        {
            var f = new IntersectionResult();
            f.SetState(ResultState.None);
            if (d.Owner.Kind() == CurveKind.Line && e.Owner.Kind() == CurveKind.Line)
            {
                f = Intersect(d as TrimmedLine, e as TrimmedLine);
            }
            else if (d.Owner.Kind() == CurveKind.Line && e.Owner.Kind() == CurveKind.Circle)
            {
                f = Intersect(d as TrimmedLine, e as ArcCurve);
            }
            else if (d.Owner.Kind() == CurveKind.Line && e.Owner.Kind() == CurveKind.Ellipse)
            {
                f = Intersect(d as TrimmedLine, e as BoundedCurve);
            }
            else if (d.Owner.Kind() == CurveKind.Circle && e.Owner.Kind() == CurveKind.Circle)
            {
                f = Intersect(d as ArcCurve, e as ArcCurve);
            }
            else if (d.Owner.Kind() == CurveKind.Circle && e.Owner.Kind() == CurveKind.Line)
            {
                f = Intersect(d as ArcCurve, e as TrimmedLine);
            }
            else if (d.Owner.Kind() == CurveKind.Circle && e.Owner.Kind() == CurveKind.Ellipse)
            {
                f = Intersect(d as ArcCurve, e as BoundedCurve);
            }
            else if (d.Owner.Kind() == CurveKind.Ellipse && e.Owner.Kind() == CurveKind.Line)
            {
                f = Intersect(d as BoundedCurve, e as TrimmedLine);
            }
            else if (d.Owner.Kind() == CurveKind.Ellipse && e.Owner.Kind() == CurveKind.Circle)
            {
                f = Intersect(d as BoundedCurve, e as ArcCurve);
            }
            else if (d.Owner.Kind() == CurveKind.Ellipse && e.Owner.Kind() == CurveKind.Ellipse)
            {
                f = Intersect(d as BoundedCurve, e as BoundedCurve);
            }
            return f;
        }



        /// <summary>
        /// Solves for the crossing of the two infinite carrier lines, then checks that point
        /// against both trims.
        /// </summary>
        private static IntersectionResult Intersect(TrimmedLine d, TrimmedLine e)
        {
            var f = new IntersectionResult();
            f.SetState(ResultState.None);
            var g = d.Start;
            var h = e.Start;
            var i = (d.End - d.Start).Normalized();
            var j = (e.End - e.Start).Normalized();

            // k is the distance along e from e.Start to the crossing. Requiring h + j*k to lie on
            // d's line (cross product with i equal to zero) and dividing by the cross product of i
            // and j gives it; since j is a unit vector, k is a length. Example: d from (0,0) to
            // (2,0) and e from (1,-1) to (1,1) give i=(1,0), j=(0,1), numerator 1 and denominator
            // 1, so k=1 and l=(1,0).
            var k = (g.Y - h.Y) * i.X + (h.X * i.Y - g.X * i.Y);
            k /= (j.Y * i.X - j.X * i.Y);

            var l = h + j * k;
            // The value DistanceTo returns for the crossing on each carrier is compared with that
            // line's Interval and stored as the point's parameter.
            var o = d.Curve.DistanceTo(l);
            var p = e.Curve.DistanceTo(l);
            if (o <= d.Interval.End && o >= d.Interval.Start && p <= e.Interval.End && p >= e.Interval.Start)
            {
                var q = new IntersectionPoint();
                q.Start = o;
                q.End = p;
                q.Point = l;
                f.Add(q);
                f.SetState(ResultState.Found);
            }
            return f;
        }

        /// <summary>
        /// Finds where the line's carrier meets the full circle, working from the foot of the
        /// perpendicular from the centre, then keeps points inside the line's Interval and the
        /// arc's Domain. If the arc's owner is not a CircleCurve2 or the line's carrier is not a
        /// LineCurve2, the state is Failed.
        /// </summary>
        private static IntersectionResult Intersect(TrimmedLine d, ArcCurve e)
        {
            var f = new IntersectionResult();
            f.SetState(ResultState.None);
            var g = e.Owner as CircleCurve2;
            var h = d.Curve as LineCurve2;
            if (g != null && h != null)
            {
                Axis2D i = new Axis2D(h.Start, h.Direction.Normalized());
                var j = i.Project(g.Center);
                // k is the centre's distance to the line divided by the radius, so 1 means tangent
                // and the tolerance below is relative to the radius.
                var k = j.DistanceTo(g.Center) / g.Radius;


                // Ce test n'est pas remplacable par k = 1, le test serait trop strict
                double tol = 0.001;
                var a = 1 - tol;
                var a2 = 1 + tol;

                // More than 0.1 percent beyond tangency, the line misses the circle.
                if (k > a2)
                    return f;
                // Within the tolerance band, the foot point j itself is taken as the single
                // tangent point.
                if (k >= a && k <= a2)
                {
                    var h3 = j;
                    var o = d.Curve.DistanceTo(h3);
                    // This branch gets both parameters from DistanceTo and compares them with
                    // e.Domain directly. The two-point branch below uses ParameterOf, AngleOf and
                    // a ParameterRange instead.
                    var p = e.Owner.DistanceTo(h3);

                    if (o <= d.Interval.End && o >= d.Interval.Start && p <= e.Domain.End && p >= e.Domain.Start)
                    {
                        var q = new IntersectionPoint();
                        q.Start = o;
                        q.End = p;
                        q.Point = h3;
                        f.Add(q);
                        f.SetState(ResultState.Found);
                    }
                    return f;
                }
                if (k < a)
                {
                    // cos(asin(k)) equals sqrt(1 - k*k), the half-chord length in units of the
                    // radius. Example: radius 2 with the centre 1 from the line gives k=0.5 and
                    // alpha about 0.866, so the points lie about 1.732 either side of j along the
                    // line.
                    double alpha = Math.Cos(Math.Asin(k));

                    var intpt2 = j + h.Direction.Normalized() * alpha * g.Radius;
                    var o = h.ParameterOf(intpt2);
                    var p = g.AngleOf(intpt2);
                    var intvl1 = new ParameterRange(e.Domain);
                    if (o <= d.Interval.End && o >= d.Interval.Start && IntervalHelpers.Contains(intvl1, p))
                    {
                        var q = new IntersectionPoint();
                        q.Start = o;
                        q.End = p;
                        q.Point = intpt2;
                        f.Add(q);
                        f.SetState(ResultState.Found);
                    }

                    // This second point mirrors the first across j along the line's direction;
                    // each is checked on its own, so either, both or neither may be kept.
                    var intpt3 = j + (-1) * h.Direction.Normalized() * alpha * g.Radius;
                    var o1 = h.ParameterOf(intpt3);
                    var p1 = g.AngleOf(intpt3);
                    var intvl2 = new ParameterRange(e.Domain);
                    if (o1 <= d.Interval.End && o1 >= d.Interval.Start && IntervalHelpers.Contains(intvl2, p1))
                    {
                        var q = new IntersectionPoint();
                        q.Start = o1;
                        q.End = p1;
                        q.Point = intpt3;
                        f.Add(q);
                        f.SetState(ResultState.Found);
                    }
                }
            }
            else
                f.SetState(ResultState.Failed);
            return f;
        }

        /// <summary>
        /// Reuses the ellipse-line solver and swaps Start and End so Start is the parameter on the
        /// line. Only a Found inner result is copied; any other inner state, Failed included, gives
        /// an empty result with state None.
        /// </summary>
        private static IntersectionResult Intersect(TrimmedLine d, BoundedCurve e)
        {
            var f = new IntersectionResult();
            f.SetState(ResultState.None);
            var g2 = Intersect(e, d);
            if (g2.State() == ResultState.Found)
            {
                f.SetState(ResultState.Found);
                foreach (IntersectionPoint item in g2)
                {
                    var i = new IntersectionPoint();
                    i.Start = item.End;
                    i.End = item.Start;
                    i.Point = item.Point;
                    f.Add(i);
                }
            }
            return f;
        }



        /// <summary>
        /// Reuses the line-arc solver with the arguments reversed and swaps each point's parameters
        /// so Start refers to the arc; as in the other swapped overloads, an inner Failed comes
        /// back as None.
        /// </summary>
        private static IntersectionResult Intersect(ArcCurve d, TrimmedLine e)
        {
            var f = new IntersectionResult();
            f.SetState(ResultState.None);
            var g2 = Intersect(e, d);
            if (g2.State() == ResultState.Found)
            {
                f.SetState(ResultState.Found);
                foreach (IntersectionPoint item in g2)
                {
                    var i = new IntersectionPoint();
                    i.Start = item.End;
                    i.End = item.Start;
                    i.Point = item.Point;
                    f.Add(i);
                }
            }
            return f;
        }

        /// <summary>
        /// Intersects the two full circles, settling the three tangent layouts before the general
        /// two-point case, then keeps each point whose angle on each circle lies in that arc's
        /// Domain. z is an absolute distance tolerance, unlike the relative one used for line and
        /// circle.
        /// </summary>
        private static IntersectionResult Intersect(ArcCurve d, ArcCurve e)
        {
            const double z = 0.001;
            var f = new IntersectionResult();
            f.SetState(ResultState.None);

            var t1 = d.Owner as CircleCurve2;
            var t2 = e.Owner as CircleCurve2;


            if (t1 != null && t2 != null)
            {
                var f0 = t1.Center.DistanceTo(t2.Center);
                var f1 = t1.Radius + t2.Radius;

                // Centres farther apart than the sum of the radii plus z cannot touch.
                if (f0 > f1 + z)
                    return f;

                // Internal tangency with the second circle inside the first puts the contact on
                // the first circle in the direction of the second centre. Example: centres (0,0)
                // and (1,0) with radii 3 and 2 give f0 + 2 = 3 and the point (3,0).
                if (f0 + t2.Radius >= t1.Radius - z && f0 + t2.Radius <= t1.Radius + z)
                {
                    var d3 = t2.Center - t1.Center;
                    var pt = t1.Center + d3.Normalized() * t1.Radius;
                    var o = t1.AngleOf(pt);
                    var p = t2.AngleOf(pt);
                    var int1 = new ParameterRange(d.Domain);
                    var int2 = new ParameterRange(e.Domain);
                    if (IntervalHelpers.Contains(int1, o) && IntervalHelpers.Contains(int2, p))
                    {
                        var q = new IntersectionPoint();
                        q.Start = o;
                        q.End = p;
                        q.Point = pt;
                        f.Add(q);
                        f.SetState(ResultState.Found);
                    }

                    return f;
                }

                // This is the mirror case, with the first circle inside the second and the point
                // on the second circle in the direction of the first centre.
                if (f0 + t1.Radius >= t2.Radius - z && f0 + t1.Radius <= t2.Radius + z)
                {
                    var d3 = t1.Center - t2.Center;
                    var pt = t2.Center + d3.Normalized() * t2.Radius;
                    var o = t1.AngleOf(pt);
                    var p = t2.AngleOf(pt);
                    var int1 = new ParameterRange(d.Domain);
                    var int2 = new ParameterRange(e.Domain);
                    if (IntervalHelpers.Contains(int1, o) && IntervalHelpers.Contains(int2, p))
                    {
                        var q = new IntersectionPoint();
                        q.Start = o;
                        q.End = p;
                        q.Point = pt;
                        f.Add(q);
                        f.SetState(ResultState.Found);
                    }
                    return f;
                }

                // External tangency puts the point on the centre segment in the ratio r1 to r2.
                // Example: centres (0,0) and (4,0) with radii 1 and 3 give ratio 0.25 and the
                // point (1,0).
                if (f0 >= f1 - z && f0 <= f1 + z)
                {
                    var ratio = t1.Radius / (t1.Radius + t2.Radius);
                    var d3 = t2.Center - t1.Center;
                    var pt = t1.Center + d3 * ratio;
                    var o = t1.AngleOf(pt);
                    var p = t2.AngleOf(pt);
                    var int1 = new ParameterRange(d.Domain);
                    var int2 = new ParameterRange(e.Domain);
                    if (IntervalHelpers.Contains(int1, o) && IntervalHelpers.Contains(int2, p))
                    {
                        var q = new IntersectionPoint();
                        q.Start = o;
                        q.End = p;
                        q.Point = pt;
                        f.Add(q);
                        f.SetState(ResultState.Found);
                    }
                    return f;
                }

                // Rayon des 2 cercles
                var r1 = t1.Radius;
                var r2 = t2.Radius;

                // Distance entre les 2 centres
                var r0 = f0;
                // Because the tangent cases return first, touching circles yield one point and do
                // not reach Acos with a ratio at or just above 1, where Math.Acos returns NaN. x
                // is the distance from the second centre, toward the first, to the line through
                // both crossings, from r2² - x² = r1² - (r0 - x)². Example: both radii 5 and
                // centres (0,0) and (6,0) give x = 36/12 = 3.
                var x = (r2 * r2 - r1 * r1 + r0 * r0) / (2 * r0);

                // If |x| is beyond r2, that line misses the second circle, so the circles do not
                // cross.
                if (Math.Abs(x) > r2)
                    return f;


                var d1 = t1.Center - t2.Center;
                var mp = t2.Center + d1.Normalized() * x;
                // mpop is the distance from mp to the first centre over r1, and r1 times
                // sin(acos(mpop)) is the half-chord. In the example, mp=(3,0) and mpop=0.6, so the
                // half-chord is 4 and the points are (3,4) and (3,-4).
                var mpop = mp.DistanceTo(t1.Center) / t1.Radius;
                // diff is a unit vector perpendicular to the centre line, and the two points lie
                // on either side of mp along it.
                var diff = (mp - t1.Center).Normalized().Perpendicular().Normalized();

                var mp1 = mp + diff * Math.Sin(Math.Acos(mpop)) * t1.Radius;
                var o0 = t1.AngleOf(mp1);
                var p0 = t2.AngleOf(mp1);
                var int10 = new ParameterRange(d.Domain);
                var int20 = new ParameterRange(e.Domain);
                if (IntervalHelpers.Contains(int10, o0) && IntervalHelpers.Contains(int20, p0))
                {
                    var q = new IntersectionPoint();
                    q.Start = o0;
                    q.End = p0;
                    q.Point = mp1;
                    f.Add(q);
                    f.SetState(ResultState.Found);
                }

                // This point is on the opposite side of the centre line, and it is tested against
                // both domains independently of the first.
                var mp2 = mp + (-1) * diff * Math.Sin(Math.Acos(mpop)) * t1.Radius;
                var o1 = t1.AngleOf(mp2);
                var p1 = t2.AngleOf(mp2);
                var int12 = new ParameterRange(d.Domain);
                var int22 = new ParameterRange(e.Domain);
                if (IntervalHelpers.Contains(int12, o1) && IntervalHelpers.Contains(int22, p1))
                {
                    var q = new IntersectionPoint();
                    q.Start = o1;
                    q.End = p1;
                    q.Point = mp2;
                    f.Add(q);
                    f.SetState(ResultState.Found);
                }
            }
            else
                f.SetState(ResultState.Failed);

            return f;
        }

        /// <summary>
        /// Rebuilds the arc's circle as an EllipseCurve2 whose axis runs from the centre to the
        /// circle's point at parameter 0, so the ellipse-ellipse solver can be used. The state is
        /// Failed if the owner is not a CircleCurve2.
        /// </summary>
        private static IntersectionResult Intersect(ArcCurve d, BoundedCurve e)
        {
            var f = new IntersectionResult();
            f.SetState(ResultState.None);
            var t1 = d.Owner as CircleCurve2;
            if (t1 != null)
            {
                var p = t1.PointAt(0);
                // The whole circle from 0 to 2π is passed, so the arc's own trim is applied to the
                // points returned here afterwards.
                var int1 = Intersect(new BoundedCurve(new EllipseCurve2(t1.Center, p - t1.Center, 1), new ParameterRange(0, 2 * Math.PI)), e);
                if (int1.State() == ResultState.Found)
                {
                    var arcRange = new ParameterRange(d.Domain);
                    // Kept points are added unchanged, so their Start is the angle reported by the
                    // ellipse built here, while the filter uses the circle's own AngleOf.
                    foreach (IntersectionPoint item in int1)
                    {
                        if (IntervalHelpers.Contains(arcRange, t1.AngleOf(item.Point)))
                        {
                            f.Add(item);
                            f.SetState(ResultState.Found);
                        }
                    }
                }
            }
            else
                f.SetState(ResultState.Failed);

            return f;
        }

        /// <summary>
        /// Moves the line into a frame centred on the ellipse with x along the major axis and
        /// writes it as y = b1*x + b2. Substituting into x²/a1² + y²/a2² = 1 gives a quadratic in x
        /// with leading coefficient c1, and its roots are mapped back and filtered. The state is
        /// Failed if the owner is not an EllipseCurve2 or the carrier is not a LineCurve2.
        /// </summary>
        private static IntersectionResult Intersect(BoundedCurve d, TrimmedLine e)
        {
            var f = new IntersectionResult();
            f.SetState(ResultState.None);

            var p = new double[] { };
            var q = new double[] { };

            var a = d.Owner as EllipseCurve2;
            var b = e.Curve as LineCurve2;
            if (a != null && b != null)
            {
                var a1 = a.MajorAxis.Length;
                var a2 = a.MinorRadius;
                var t1 = new Frame2D(a.Center, a.MajorAxis.Normalized());
                var t2 = t1.TransformRay(new Axis2D(b.Start, b.Direction.Normalized()));
                var b1 = t2.Direction.Slope;
                // A vertical line's slope is NaN or infinite and is forced to 0; that case is
                // solved below from the line's x position.
                var vertical = double.IsNaN(b1) || double.IsInfinity(b1);
                if (vertical)
                    b1 = 0;
                var b2 = t2.Origin.Y - t2.Origin.X * b1;

                var c1 = a1 * a1 * b1 * b1 + a2 * a2;

                // t3 is the scaled discriminant; when it is negative, the line misses the ellipse,
                // Math.Sqrt returns NaN and every candidate coordinate is NaN. Example: a1=2,
                // a2=1, b1=0 and b2=0.5 give c1=1 and t22 about 0.866, so x = ∓1.732 and y = 0.5;
                // check: 1.732²/4 + 0.25 = 1.
                var t3 = a1 * a1 * b1 * b1 + a2 * a2 - b2 * b2;
                var t22 = Math.Sqrt(t3);
                var d1 = -1 * (a1 * a1 * b1 * b2 + a1 * a2 * t22);
                var p1 = d1 / c1;
                var d2 = -1 * (a1 * a1 * b1 * b2 - a1 * a2 * t22);
                var p2 = d2 / c1;

                // y follows from y = b1*x + b2, which pairs p1 with q2 and p2 with q1.
                var q1 = (a2 * a2 * b2 + a1 * a2 * b1 * t22) / c1;
                var q2 = (a2 * a2 * b2 - a1 * a2 * b1 * t22) / c1;

                p = new double[] { p1, p2 };
                q = new double[] { q1, q2 };
                if (vertical)
                {
                    var x0 = t2.Origin.X;
                    // For a vertical line only y is unknown: x0 is fixed and y comes from the
                    // ellipse equation. Example: a1=2, a2=1 and x0=1 give y0 about ±0.866.
                    var y0 = a2 * Math.Sqrt(1 - x0 * x0 / (a1 * a1));
                    p = new double[] { x0 };
                    q = new double[] { y0, -y0 };
                }

                // The loops try every p with every q, which is four candidates in general and two
                // when vertical. Only candidates that b.Contains accepts go on to the domain
                // check; the mixed pairs p1,q1 and p2,q2 are not on the line unless b1 or t22 is
                // zero.
                foreach (var item in p)
                {
                    foreach (var item2 in q)
                    {
                        var int1 = new Point2D(item, item2);
                        var h3 = t1.ApplyLinear(int1);
                        if (b.Contains(h3))
                        {
                            var c3 = a.AngleOf(h3);
                            var d3 = b.ParameterOf(h3);
                            // Here d.Domain and e.Interval are passed to Contains directly,
                            // without a ParameterRange copy.
                            if (IntervalHelpers.Contains(d.Domain, c3) && IntervalHelpers.Contains(e.Interval, d3))
                            {
                                var q3 = new IntersectionPoint();
                                q3.Start = c3;
                                q3.End = d3;
                                q3.Point = h3;
                                f.Add(q3);
                                f.SetState(ResultState.Found);
                            }
                        }
                    }
                }

            }
            else
                f.SetState(ResultState.Failed);

            return f;

        }

        /// <summary>
        /// Reuses the arc-ellipse solver with swapped arguments, then swaps Start and End so Start
        /// refers to the elliptic curve.
        /// </summary>
        private static IntersectionResult Intersect(BoundedCurve d, ArcCurve e)
        {
            var f = new IntersectionResult();
            f.SetState(ResultState.None);
            var g2 = Intersect(e, d);
            if (g2.State() == ResultState.Found)
            {
                f.SetState(ResultState.Found);
                foreach (IntersectionPoint item in g2)
                {
                    var i = new IntersectionPoint();
                    i.Start = item.End;
                    i.End = item.Start;
                    i.Point = item.Point;
                    f.Add(i);
                }
            }
            return f;
        }

        /// <summary>
        /// Takes the crossing points of the two full ellipses from ConicSolver and keeps each one
        /// whose angle on each ellipse lies in that curve's Domain.
        /// </summary>
        private static IntersectionResult Intersect(BoundedCurve d, BoundedCurve e)
        {
            var f = new IntersectionResult();
            f.SetState(ResultState.None);

            var a = d.Owner as EllipseCurve2;
            var b = e.Owner as EllipseCurve2;
            var c = ConicSolver.Intersect(a, b);
            foreach (var item in c)
            {
                var a1 = a.AngleOf(item);
                var a2 = b.AngleOf(item);

                var intvl1 = new ParameterRange(d.Domain);
                var intvl2 = new ParameterRange(e.Domain);
                if (IntervalHelpers.Contains(intvl1, a1) && IntervalHelpers.Contains(intvl2, a2))
                {
                    var i = new IntersectionPoint();
                    i.Start = a1;
                    i.End = a2;
                    i.Point = item;
                    f.Add(i);
                    f.SetState(ResultState.Found);
                }
            }

            return f;

        }

    }
}
