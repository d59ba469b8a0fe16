using Contours;
using Geometry;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace SteelPlugin.Tests.Geometry
{
    // 2D loops of 025_Contours (Loop2D) on 032's curves; expected values worked out by hand.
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
    }
}
