/*
 * Wraps a plane, through its PageCache base, as a rectangular patch bounded by a U and a V range,
 * which it reports as curve and sweep ranges. IntersectSurface builds a four-corner body from the
 * patch and intersects its first face's surface with another surface. FindClosestUV looks for a
 * point of another surface with the smallest absolute X from ConvertPoint. It first searches the
 * line through the origin along the X axis and, only if that misses, lines parallel to it at
 * sampled V positions, then parameterizes the point found.
 */
using System;
using System.Collections.Generic;
using Core;
using TFlex.Model.Model3D.Geometry;
using Point2D = Geometry.Point2D;
namespace Shapes {
    public class RectangularPlanePatch : PageCache, ICurveRange {
        private BaseInterval uRange;
        private BaseInterval vRange;
        private int divisions;

        public int Divisions() => divisions;

        public void SetDivisions(int value) => divisions = value;

        public BaseInterval URange() => uRange;

        public BaseInterval VRange() => vRange;

        BaseInterval ICurveRange.CurveRange() => URange();

        BaseInterval ICurveRange.SweepRange() => VRange();

        public RectangularPlanePatch(BasePlane plane, BaseInterval uRange, BaseInterval vRange) : base(plane) {
            this.uRange = uRange;
            this.vRange = vRange;
            SetDivisions(10);
        }

        public IntersectSurfaceData IntersectSurface(BaseSurface other) {
            IntersectSurfaceData result = null;
            var curve = new AxisFrame(base.Origin, base.XAxis.NormalizedVector());
            var axis = new AxisFrame(base.Origin, this.Direction().NormalizedVector());
            // The corners are listed start-start, end-start, end-end, start-end, so the body
            // receives them going round the rectangle rather than crosswise.
            var cornerStartStart = ToPoint3D(new Point2D(this.URange().Start, this.VRange().Start));
            var cornerEndStart = ToPoint3D(new Point2D(this.URange().End, this.VRange().Start));
            var cornerStartEnd = ToPoint3D(new Point2D(this.URange().Start, this.VRange().End));
            var cornerEndEnd = ToPoint3D(new Point2D(this.URange().End, this.VRange().End));
            var body = new Body(cornerStartStart, cornerEndStart, cornerEndEnd, cornerStartEnd);
            if (body != null) {
                result = body.Faces[0].Surface.IntersectSurface(other);
            }

            return result;
        }

        public UV? FindClosestUV(BaseSurface surface) {
            var search = new ClosestPointSearch();
            search.owner = this;
            search.surface = surface;
            UV? result = null;
            var samples = new List<Point3D>();
            search.bestPoint = null;
            // search carries the best point and distance shared with the helper delegates, so the
            // fallback branch updates the same values that are read at the end.
            search.bestDistance = double.MaxValue;
            var curve = new AxisFrame(base.Origin, base.XAxis).ToCurve();
            var curveSurfaceData = search.surface.IntersectCurve(curve, this.URange());
            // The line is limited to URange; among its hits the one with the smallest absolute X
            // from ConvertPoint wins, and ties keep the first.
            if (curveSurfaceData != null && curveSurfaceData.Length != 0u) {
                for (uint i = 0u; i < curveSurfaceData.Length; i += 1u) {
                    var Origin = curveSurfaceData[i].Coord;
                    var localPoint = ConvertPoint(Origin, true);
                    if (Math.Abs(localPoint.X) < search.bestDistance) {
                        search.bestDistance = Math.Abs(localPoint.X);
                        search.bestPoint = Origin;
                    }
                }
            }
            else {
                var collector = new CurvePointCollector();
                collector.search = search;
                var start = this.VRange().Start;
                var end = this.VRange().End;
                // Example: a VRange of 0..9 with 10 divisions gives step 1, so the samples are 0,
                // 9, the origin, then 1 to 8. With 1 division and End above Start the step is
                // infinite, so only the two ends and the origin are sampled.
                var step = (this.VRange().End - this.VRange().Start) / (double)(this.Divisions() - 1);
                var startPoint = base.ToPoint3D(new Point2D(0.0, start));
                var endPoint = base.ToPoint3D(new Point2D(0.0, end));
                var v = start + step;
                samples.Add(startPoint);
                samples.Add(endPoint);
                samples.Add(new Point3D(base.Origin));
                while (v < end) {
                    var item = base.ToPoint3D(new Point2D(0.0, v));
                    samples.Add(item);
                    v += step;
                }

                collector.points = new List<BasePoint3D>();
                // Each sample spawns a line parallel to the X axis, and its hits are collected.
                // Only after that are all hits compared, by the same rule as the first branch.
                samples.ForEach(new Action<Point3D>(collector.CollectCurvePoints));
                collector.points.ForEach(new Action<BasePoint3D>(collector.search.KeepClosest));
            }

            // When neither branch found a hit, bestPoint is still null and the method returns
            // null.
            if (search.bestPoint != null) {
                result = new UV?(search.surface.Parameterize2(search.bestPoint));
            }

            return result;
        }

        /// <summary>
        /// State object, so that KeepClosest can be passed as a delegate while still updating the
        /// best point that FindClosestUV reads.
        /// </summary>
        private sealed class ClosestPointSearch {
            public RectangularPlanePatch owner;
            public BaseSurface surface;
            public double bestDistance;
            public BasePoint3D bestPoint;
            public ClosestPointSearch() {
            }

            internal void KeepClosest(BasePoint3D point) {
                var localPoint = owner.ConvertPoint(point, true);
                if (Math.Abs(localPoint.X) < bestDistance) {
                    bestDistance = Math.Abs(localPoint.X);
                    bestPoint = point;
                }
            }
        }

        /// <summary>
        /// Gathers every hit of the lines through the samples. It reaches the patch and surface
        /// through its search field, which must be set before use.
        /// </summary>
        private sealed class CurvePointCollector {
            public List<BasePoint3D> points;
            public ClosestPointSearch search;
            public CurvePointCollector() {
            }

            internal void CollectCurvePoints(Point3D origin) {
                var after = new AxisFrame(origin, search.owner.XAxis).ToCurve();
                var curveSurfaceData = search.surface.IntersectCurve(after, search.owner.URange());
                if (curveSurfaceData != null && curveSurfaceData.Length != 0u) {
                    for (uint i = 0u; i < curveSurfaceData.Length; i += 1u) {
                        points.Add(curveSurfaceData[i].Coord);
                    }
                }
            }
        }
    }
}
