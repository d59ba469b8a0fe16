using System;
using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;

namespace c
{
    /// <summary>
    /// An edge of a profile swept about the arc bend's axis: the band between two coaxial circles of the edge's ends
    /// (049's arc bend finds the boundary nearest a point, where curves meet the
    /// boundary and the planes of the boundary).
    /// </summary>
    public class BoundaryPair
    {
        private readonly CircleCurveWrapper first;
        private readonly CircleCurveWrapper second;

        public BoundaryPair(CircleCurveWrapper first, CircleCurveWrapper second)
        {
            this.first = first;
            this.second = second;
        }

        /// <summary>Where the curve meets the planes of the band's circles, within the band's radii.</summary>
        public IEnumerable<C.CurveHit> A(C.CircleCurveHelper curve)
        {
            var hits = new List<C.CurveHit>();
            if (first == null || second == null)
                return hits;
            double low = Math.Min(first.GetRadius(), second.GetRadius()) - 1e-9, high = Math.Max(first.GetRadius(), second.GetRadius()) + 1e-9;
            foreach (BasePlane plane in b())
                foreach (C.CurveHit hit in curve.A(plane))
                {
                    double radius = (hit.GetPoint() - first.C()).CrossProduct(first.GetNormal()).Length;
                    if (radius >= low && radius <= high)
                        hits.Add(hit);
                }
            return hits;
        }

        /// <summary>The distance from the point to the band (to the nearer of its two circles' points nearest it).</summary>
        public double a(BasePoint3D point)
        {
            if (first == null || second == null)
                return double.MaxValue;
            return Math.Min(point.Distance(first.A(point)), point.Distance(second.A(point)));
        }

        /// <summary>The hit on the band nearest the point.</summary>
        public C.CurveHit A(BasePoint3D point)
        {
            CircleCurveWrapper nearest = point.Distance(first.A(point)) <= point.Distance(second.A(point)) ? first : second;
            BasePoint3D on = nearest.A(point);
            return new C.CurveHit(on, nearest.a(new Point3D(on)), nearest.GetNormal(), nearest.a(new Point3D(on)));
        }

        /// <summary>The planes of the band's two circles.</summary>
        public IEnumerable<Plane> b()
        {
            var planes = new List<Plane>();
            foreach (CircleCurveWrapper circle in new[] { first, second })
                if (circle != null)
                    planes.Add(new Plane(circle.C(), circle.GetNormal(), circle.GetXDirection()));
            return planes;
        }
    }
}
