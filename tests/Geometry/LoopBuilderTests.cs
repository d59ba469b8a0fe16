using System.Linq;
using Contours;
using Geometry;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace SteelPlugin.Tests.Geometry
{
    // 2D loops of 025_Contours (Contours.cs) on 032's curves; expected values worked out by hand.
    public class LoopBuilderTests
    {
        // Three sides of a 4 x 3 rectangle, the right one stored backwards: bottom (0,0)→(4,0), right walked from
        // (4,0) to (4,3), top to (0,3); the free end is 3 from the start, so a closed build adds the left side
        // (0,3)→(0,0), and the loop's bounds are the union of all four: 0..4 by 0..3.
        [Fact]
        public void OpenChainBuiltClosedGetsClosingSideAndBoundsOfAllSides()
        {
            var builder = ContourConverter.CreateLoopBuilder(LoopType.Outer);
            builder.AddSegment(GeometryFactory.LineFromPoints(new Point2D(0, 0), new Point2D(4, 0)));
            builder.AddSegment(GeometryFactory.LineFromPoints(new Point2D(4, 3), new Point2D(4, 0)));
            builder.AddSegment(GeometryFactory.LineFromPoints(new Point2D(4, 3), new Point2D(0, 3)));

            var contour = builder.BuildContour(true);
            var bounds = contour.Bounds();

            Assert.Equal(4, contour.SegmentCount());
            Assert.Equal(0, builder.SegmentCount());
            Assert.Equal(new Point2D(0, 3), contour.GetSegments()[3].Start);
            Assert.Equal(new Point2D(0, 0), contour.GetSegments()[3].End);
            Assert.Equal(new[] { 0.0, 0.0, 4.0, 3.0 }, new[] { bounds.Left, bounds.Bottom, bounds.Right, bounds.Top });
        }

        // The upper half of the ellipse about (0,0) with semi-axes 2 along X and 1 along Y, from (2,0) over (0,1) to
        // (-2,0), closed by the line back to (2,0). The arc is sampled every 0.01 rad; its highest sample is at 1.57
        // (y = sin 1.57 ≈ 0.9999997), so the loop's bounds are -2..2 by 0..1.
        [Fact]
        public void LoopWithAnEllipticArcIsBoundedByTheArc()
        {
            var builder = ContourConverter.CreateLoopBuilder(LoopType.Outer);
            builder.AddSegment(GeometryFactory.CurveFromOriginAndVector(new Point2D(0, 0), new Vector2D(2, 0), 0.5, 0, System.Math.PI));
            builder.AddSegment(GeometryFactory.LineFromPoints(new Point2D(-2, 0), new Point2D(2, 0)));

            var contour = builder.BuildContour(true);
            var bounds = contour.Bounds();

            Assert.Equal(2, contour.SegmentCount());
            Assert.Equal(-2.0, bounds.Left, 9);
            Assert.Equal(0.0, bounds.Bottom, 9);
            Assert.Equal(2.0, bounds.Right, 9);
            Assert.Equal(1.0, bounds.Top, 5);
        }

        // The half-ellipse loop above moved by (1,2): the closing line runs (-1,2) → (3,2), the arc starts at (3,2),
        // and the loop's bounds are -1..3 by 2..3.
        [Fact]
        public void MovedLoopReportsItsSidesAndBoundsWhereTheyLie()
        {
            var builder = ContourConverter.CreateLoopBuilder(LoopType.Outer);
            builder.AddSegment(GeometryFactory.CurveFromOriginAndVector(new Point2D(0, 0), new Vector2D(2, 0), 0.5, 0, System.Math.PI));
            builder.AddSegment(GeometryFactory.LineFromPoints(new Point2D(-2, 0), new Point2D(2, 0)));
            var contour = builder.BuildContour(true);

            contour.Translate(1, 2);
            var bounds = contour.Bounds();

            Assert.Equal(new Point2D(-1, 2), contour.GetSegments()[1].Start);
            Assert.Equal(new Point2D(3, 2), contour.GetSegments()[1].End);
            Assert.Equal(3.0, contour.GetSegments()[0].Start.X, 9);
            Assert.Equal(new[] { -1.0, 2.0, 3.0 }, new[] { bounds.Left, bounds.Bottom, bounds.Right }.Select(v => System.Math.Round(v, 9)));
            Assert.Equal(3.0, bounds.Top, 5);
        }

        // A polyline (0,0) → (3,4) → (3,10) is 5 + 6 = 11 long and ends at (3,10), where the side that a closed
        // build adds back to (0,0) starts.
        [Fact]
        public void PolylineBuiltClosedIsClosedFromItsLastVertex()
        {
            var builder = ContourConverter.CreateLoopBuilder(LoopType.Outer);
            builder.AddSegment(GeometryFactory.PolylineFromPoints(new[] { new Point2D(0, 0), new Point2D(3, 4), new Point2D(3, 10) }));

            var contour = builder.BuildContour(true);

            Assert.Equal(2, contour.SegmentCount());
            Assert.Equal(11.0, contour.GetSegments()[0].Length, 9);
            Assert.Equal(new Point2D(3, 10), contour.GetSegments()[1].Start);
        }
    }
}
