using System;
using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;

namespace App.Extrusion
{
    /// <summary>
    /// One segment of a bend: its curve over its interval, the frame of its section and the section's outline
    /// (049's BendOperation trims neighbouring segments at their joint). Trimming by a plane cuts
    /// the end nearer to where the plane meets the curve, records the trimmed interval and the angles the cut makes with
    /// the section's axes.
    /// </summary>
    public class EdgeSegment
    {
        private readonly BaseCurve curve;
        private readonly BaseInterval original;
        private readonly EdgeFrame frame;
        private readonly List<B.PlanarOffset> outline;
        private BaseInterval trimmed;
        private double delta;
        private readonly EndAngles angles = new EndAngles();

        public EdgeSegment(ModelObject owner, List<B.PlanarOffset> outline, BaseCurve curve, BaseInterval interval, EdgeFrame frame, BasePoint3D point)
        {
            this.outline = outline;
            this.curve = curve;
            original = interval;
            trimmed = interval == null ? null : new BaseInterval(interval.Start, interval.End);
            this.frame = frame;
        }

        /// <summary>How far past the cut the segment may reach (document units).</summary>
        public void SetDelta(double value) => delta = value;

        public BaseCurve GetCurve() => curve;

        public EndAngles GetAngles() => angles;

        public C.CircleCurveHelper GetOriginalCurve() => curve == null ? null : new C.CircleCurveHelper(curve);

        public C.CircleCurveHelper GetTrimmedCurve() => GetOriginalCurve();

        public BaseInterval GetOriginalInterval() => original;

        public BaseInterval GetTrimmedInterval() => trimmed;

        /// <summary>The segment's point at the start or end of its interval.</summary>
        public Point3D GetEnd(bool atEnd) => curve.Eval(atEnd ? original.End : original.Start);

        /// <summary>The run direction at the start or end (following the interval's direction).</summary>
        public Direction GetTangent(bool atEnd)
        {
            Direction t = curve.Tangent(atEnd ? original.End : original.Start).NormalizedVector();
            return original.End < original.Start ? -t : t;
        }

        /// <summary>Cuts the segment by the plane at the end it meets it near.</summary>
        public G.ArcResult Trim(BasePlane plane, double extension)
        {
            if (curve == null || original == null || plane == null)
                return G.ArcResult.Failed;
            Direction normal = plane.Normal.NormalizedVector();
            // where the plane meets the curve, nearest its ends: sampled along the interval and refined by bisection
            double best = double.NaN, bestDistance = double.MaxValue;
            const int steps = 64;
            double previous = Signed(plane, normal, original.Start);
            for (int i = 1; i <= steps; i++)
            {
                double t = original.Start + (original.End - original.Start) * i / steps;
                double value = Signed(plane, normal, t);
                if (Math.Sign(value) != Math.Sign(previous) || value == 0)
                {
                    double low = original.Start + (original.End - original.Start) * (i - 1) / steps, high = t;
                    for (int k = 0; k < 50; k++)
                    {
                        double mid = (low + high) / 2;
                        if (Math.Sign(Signed(plane, normal, mid)) == Math.Sign(Signed(plane, normal, low)))
                            low = mid;
                        else
                            high = mid;
                    }
                    double hit = (low + high) / 2;
                    double distance = Math.Min(Math.Abs(hit - original.Start), Math.Abs(hit - original.End));
                    if (distance < bestDistance)
                    {
                        bestDistance = distance;
                        best = hit;
                    }
                }
                previous = value;
            }
            bool atStart;
            if (double.IsNaN(best))
            {
                // the plane meets the curve beyond an end: reach out to it along the end's run
                double startGap = Math.Abs(Signed(plane, normal, original.Start)), endGap = Math.Abs(Signed(plane, normal, original.End));
                atStart = startGap < endGap;
                Direction run = GetTangent(!atStart);
                double along = run.DotProduct(normal);
                if (Math.Abs(along) < 1e-12)
                    return G.ArcResult.Outside;
                double reach = -Signed(plane, normal, atStart ? original.Start : original.End) / along;
                best = atStart ? original.Start + (original.End > original.Start ? reach : -reach) : original.End + (original.End > original.Start ? reach : -reach);
            }
            else
            {
                atStart = Math.Abs(best - original.Start) < Math.Abs(best - original.End);
            }
            double cut = best + (atStart ? -delta : delta);
            trimmed = atStart ? new BaseInterval(cut, trimmed.End) : new BaseInterval(trimmed.Start, cut);
            Direction tangent = GetTangent(!atStart);
            double miter = Math.Atan2(normal.DotProduct(frame.GetAxisX()), Math.Abs(normal.DotProduct(tangent))) * 180.0 / Math.PI;
            double twist = Math.Atan2(normal.DotProduct(frame.GetAxisY()), Math.Abs(normal.DotProduct(tangent))) * 180.0 / Math.PI;
            if (atStart)
            {
                angles.SetStartMiter(miter);
                angles.SetStartTwist(twist);
                return G.ArcResult.AtStart;
            }
            angles.SetEndMiter(miter);
            angles.SetEndTwist(twist);
            return G.ArcResult.AtEnd;
        }

        private double Signed(BasePlane plane, Direction normal, double t) => (curve.Eval(t) - plane.Origin).DotProduct(normal);

        /// <summary>The section's half size across the run in the frame's X direction (from its outline).</summary>
        public double GetHalfWidth()
        {
            double half = 0;
            foreach (B.PlanarOffset point in outline ?? new List<B.PlanarOffset>())
                half = Math.Max(half, Math.Abs(point.GetX()));
            return half;
        }
    }
}
