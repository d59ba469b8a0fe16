using System.Linq;
using App.Placement;
using b;
using c;
using Geometry;
using TFlex.Model;
using TFlex.Model.Model2D;
using Xunit;

namespace SteelPlugin.Tests.App056
{
    // A page's outlines turned into a contour: 056's ShapeConverter registered with 032's ElementConverter (as the
    // projection builder registers it at its start) gives ContourBuilder the segments it chains into loops.
    public class OutlineContourTests
    {
        // A 10 x 4 rectangle drawn as four line outlines, one side drawn backwards: one loop of four line segments.
        [Fact]
        public void LineOutlinesOfARectangleFormOneLoopOfLineSegments()
        {
            ElementConverter.Register(ShapeConverter.Instance());
            var document = new Document();
            var corners = new[] { (0.0, 0.0), (10.0, 0.0), (10.0, 4.0), (0.0, 4.0) };
            var builder = new ContourBuilder();
            for (int i = 0; i < 4; i++)
            {
                var from = corners[i];
                var to = corners[(i + 1) % 4];
                if (i == 2)
                {
                    (from, to) = (to, from);
                }
                builder.Add(new SegmentOutline(document, new FreeNode(document, from.Item1, from.Item2), new FreeNode(document, to.Item1, to.Item2))
                {
                    GeometryType = ObjectGeometryType.Line,
                    Geometry = new LineGeometry { X1 = from.Item1, Y1 = from.Item2, X2 = to.Item1, Y2 = to.Item2 },
                });
            }

            global::Geometry.Contour contour = builder.Build((GeometryTools.CurveSampler)null);

            ContourItem loop = Assert.Single(contour.GetItems());
            Assert.Equal(4, loop.GetProfile().Count);
            Assert.All(loop.GetProfile(), item => Assert.IsType<LineSegment>(item.GetSegment()));
            Assert.Empty(loop.GetChildren());
        }

        // A polyline is a curve kind the curve converter has no segment for: it gives no segment, as it does for no curve.
        [Fact]
        public void CurveConverterGivesNoSegmentForAPolylineOrForNothing()
        {
            var polyline = GeometryFactory.PolylineFromPoints(new[] { new Point2D(0, 0), new Point2D(10, 0), new Point2D(10, 4) });

            Assert.Null(CurveConverter.Instance().Convert(polyline));
            Assert.Null(CurveConverter.Instance().Convert(null));
        }
    }
}
