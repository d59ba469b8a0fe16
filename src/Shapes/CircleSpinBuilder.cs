/*
 * Models a surface made by spinning a straight profile line about the circle's normal axis through
 * its center. The line starts on the circle's rim and runs along a given direction. BuildSurface
 * creates that surface directly, using the sweep range. FindClosestUV instead samples the sweep
 * range, rebuilds the circle swept at each sample and intersects these circles with another
 * surface. It returns the UV of the hit with the smallest curve parameter, or null when there is
 * none.
 */
using System.Collections.Generic;
using Core;
using TFlex.Model.Model3D.Geometry;
namespace Shapes {
    public class CircleSpinBuilder : ICurveRange {
        private CircleCurve circle;
        private BaseDirection direction;
        private int divisions;
        private BaseInterval curveRange;
        private BaseInterval sweepRange;

        public int Divisions() => divisions;

        public void SetDivisions(int value) => divisions = value;

        public BaseInterval CurveRange() => curveRange;

        private void SetCurveRange(BaseInterval value) => curveRange = value;

        public BaseInterval SweepRange() => sweepRange;

        private void SetSweepRange(BaseInterval value) => sweepRange = value;

        public CircleSpinBuilder(CircleCurve circle, BaseInterval curveRange, BaseDirection direction, BaseInterval sweepRange) {
            this.circle = circle;
            SetCurveRange(curveRange);
            this.direction = direction;
            this.SetSweepRange(sweepRange);
            // Ten divisions by default; FindClosestUV divides the sweep range by this count to
            // space its samples.
            SetDivisions(10);
        }

        public Surface BuildSurface() {
            Axis spinAxis = new Axis(circle.Center, circle.Normal);
            BaseInterval sweep = this.SweepRange();
            BaseDirection profileDirection = direction;
            return Surface.CreateSpin(new LineCurve(new Axis(circle.Center + (BaseDirection)(circle.SemiAxis * circle.Radius), profileDirection)), spinAxis, true, true, sweep);
        }

        public UV? FindClosestUV(BaseSurface surface) {
            UV? result = null;
            CircleAxis circleAxis = new CircleAxis(circle);
            List<double> list = new List<double> {
                this.SweepRange().Start,
                this.SweepRange().End
            };
            // Example: a sweep of 0..1 with 10 divisions gives step 0.1, so the samples are 0 and
            // 1, then 0.1, 0.2 and so on while below End.
            var step = (this.SweepRange().End - this.SweepRange().Start) / Divisions();
            var parameter = this.SweepRange().Start + step;
            while (parameter < this.SweepRange().End) {
                list.Add(parameter);
                parameter += step;
            }

            var circles = new List<CircleCurve>();
            list.ForEach(delegate (double value) {
                var circleAtValue = CreateCircleAt(value);
                circles.Add(circleAtValue);
            });
            var intersections = new List<IntersectCurveSurfaceData.Intersection>();
            foreach (var section in circles) {
                var data = surface.IntersectCurve(section, this.CurveRange(), false);
                if (data != null) {
                    for (uint i = 0u; i < data.Length; i++) {
                        intersections.Add(data[i]);
                    }
                }
            }

            // Keeps the intersection with the smallest Param over all section circles; on ties the
            // first found wins, and with no intersections result stays null.
            var bestParam = double.MaxValue;
            intersections.ForEach(delegate (IntersectCurveSurfaceData.Intersection intersection) {
                if (intersection.Param < bestParam) {
                    bestParam = intersection.Param;
                    result = intersection.UV;
                }
            });
            return result;
        }

        /// <summary>
        /// Takes the point at the parameter on the profile line and drops it onto the spin axis to
        /// get the center. The distance between them is the radius, so each section circle is
        /// parallel to the original one.
        /// </summary>
        private CircleCurve CreateCircleAt(double parameter) {
            var profileAxis = new AxisFrame(circle.Center + (BaseDirection)(circle.SemiAxis * circle.Radius), direction);
            var spinAxis = new AxisFrame(circle.Center, circle.Normal);
            var profilePoint = profileAxis.PointAt(parameter);
            var center = spinAxis.ClosestPoint(profilePoint);
            var radius = center.Distance(profilePoint);
            var section = new CircleCurve(radius, center, new Direction(circle.Normal), new Direction(circle.SemiAxis));
            return section;
        }
    }
}
