/*
 * Intersects a segment, whose Start is a point and whose End is used as a direction, with line,
 * circle or ellipse model items. Lines use a parameter solve, circles project their center onto
 * the segment, and ellipses are sampled into points and handled as chains of short lines. A
 * candidate is kept only if it lies ahead of Start and within the item's range, and it is tagged
 * by whether it sits on the item's origin or anchor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Geometry2;
using Shapes;

namespace Geometry
{
    public class Segment
    {
        private Vector start;
        private Vector end;

        public Vector Start
        {
            get
            {
                return start;
            }
            set
            {
                start = value;
            }
        }

        public Vector End
        {
            get
            {
                return end;
            }
            set
            {
                end = value;
            }
        }

        public IEnumerable<Intersection2> Intersect(IModelItem d)
        {
            List<Intersection2> bos = new List<Intersection2>();

            if (d.Settings().Kind() == ShapeKind.Line)
            {
                bos.Add(IntersectLine(d));
            }
            else if (d.Settings().Kind() == ShapeKind.Circle)
            {
                bos.AddRange(IntersectCircle(d));
            }
            else if (d.Settings().Kind() == ShapeKind.Ellipse)
            {
                IEnumerable<Vector> l = d.Sample(0.1);
                bos.AddRange(IntersectPolyline((System.Collections.Generic.IEnumerable<Geometry.Vector>)l));
            }

            for (int j = 0; j < bos.Count; j++)
            {
                if (bos[j].Kind == 0)
                {
                    bos.RemoveAt(j);
                    j++;
                }
            }
            return bos;
        }

        private Intersection2 IntersectLine(IModelItem d)
        {
            Intersection2 bo;
            bo = default(Intersection2);
            Vector f = Start;
            Vector g = d.Origin();
            // End is normalized and used as this segment's direction. The solve matches
            // IntersectionMath.IntersectLines, with the item's line as the second line.
            Vector h = this.End.Normalized();
            Vector i = (d.Settings() as Core.Line).Direction;
            double j = (f.Y - g.Y) * h.X + (g.X * h.Y - f.X * h.Y);
            j /= i.Y * h.X - i.X * h.Y;
            Vector k = g + i * j;
            double l = d.Measure(k);
            // The hit must fall inside the item's Metadata range, measured along the item.
            // Otherwise the default value is returned, with its Kind left at the default.
            if (l >= d.Metadata().Start && l <= d.Metadata().End && IsAhead(k))
            {
                HitKind m = !(IsAtEnd(k, d)) ? HitKind.Eq : HitKind.Es;
                bo = new Intersection2(m, k);
            }
            return bo;
        }

        private Intersection2[] IntersectCircle(IModelItem d)
        {
            List<Intersection2> bos = new List<Intersection2>();
            Core.Line t = new Core.Line(Start, End);
            Core.Circle cu = d.Settings() as Core.Circle;
            Vector l = t.ProjectPoint(cu.Center);
            // j is the center's distance from the segment's line divided by the radius. Above
            // 1.001 there is no hit, and within 0.1 percent of 1 the projected point counts as a
            // tangent.
            double j = l.DistanceTo(cu.Center) / cu.Radius;
            double k = 0.001;
            double i = 1d - k;
            double h = 1d + k;
            if (!(j > h))
            {
                if (j >= i && j <= h)
                {
                    if (l != null && IsAhead(l))
                    {
                        HitKind m = IsAtEnd(l, d) ? HitKind.Es : HitKind.Er;
                        bos.Add(new Intersection2(m, l));
                    }
                }
                else
                {
                    // cos(asin(j)) times the radius is the half-chord. Example: radius 5 and
                    // center 3 from the line give j = 0.6, so the points lie 4 units either side
                    // of the projection.
                    double q = System.Math.Cos(System.Math.Asin(j));
                    Vector p = l + End.Normalized() * q * cu.Radius;
                    double r = cu.AngleOf(p);
                    Vector o;
                    double n;
                    // Each point is kept only if its circle angle lies in the item's normalized
                    // angle range, so only hits on the arc are kept.
                    if (AngleRange.NormalizeRange(d.Metadata()).Contains(r) && p != null && IsAhead(p))
                    {
                        HitKind s = (!IsAtEnd(p, d)) ? HitKind.Eq : HitKind.Es;
                        bos.Add(new Intersection2(s, p));
                    }
                    o = l + End.Normalized() * -1d * q * cu.Radius;
                    n = cu.AngleOf(o);
                    if (AngleRange.NormalizeRange(d.Metadata()).Contains(n) && o != null && IsAhead(o))
                    {
                        HitKind v = (!IsAtEnd(o, d)) ? HitKind.Eq : HitKind.Es;
                        bos.Add(new Intersection2(v, o));
                    }
                }
            }
            return bos.ToArray();
        }

        private Intersection2[] IntersectPolyline(IEnumerable<Vector> d)
        {
            List<Intersection2> bos = new List<Intersection2>();
            // n sampled points give n - 1 pieces, so fewer than two points give no hits.
            for (int f = d.Count(), g = 0; g < f - 1; g++)
            {
                NearestHit h = new NearestHit();
                Vector k = d.ElementAt(g);
                Vector i = d.ElementAt(g + 1);
                LineCurve2 j = new LineCurve2(k, i);
                h.Hit = IntersectLine(j);
                if (h.Hit.Kind != 0)
                {
                    // MinDistance starts at MaxValue, so the first hit is always kept. A later hit
                    // is dropped if it lies within Tolerance of a kept one, as where adjacent
                    // pieces share a vertex.
                    h.MinDistance = double.MaxValue;
                    bos.ForEach(new Action<Intersection2>(h.UpdateMinDistance));
                    if (h.MinDistance > RouteTolerance.Tolerance)
                    {
                        bos.Add(h.Hit);
                    }
                }
            }
            return bos.ToArray();
        }

        private bool IsAtEnd(Vector d, IModelItem e)
        {
            double g = e.Origin().DistanceTo(d);
            double f = e.Anchor().DistanceTo(d);
            return g <= RouteTolerance.Tolerance || f <= RouteTolerance.Tolerance;
        }

        private bool IsAhead(Vector d)
        {
            // The dot product operator snaps values within Tolerance to zero, so points almost
            // abeam of Start still count as ahead.
            return (d - Start).Normalized() * End >= 0d;
        }

        /// <summary>
        /// Holds a candidate hit and its running minimum distance to earlier hits, updated through
        /// List.ForEach.
        /// </summary>
        private sealed class NearestHit
        {
            public Intersection2 Hit;
            public double MinDistance;

            internal void UpdateMinDistance(Intersection2 d)
            {
                MinDistance = System.Math.Min(d.Point.DistanceTo(Hit.Point), MinDistance);
            }
        }
    }
}
