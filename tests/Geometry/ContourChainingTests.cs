using System.Linq;
using Geometry2;
using TFlex.Model;
using TFlex.Model.Model2D;
using Xunit;
using Point = TFlex.Drawing.Point;

namespace SteelPlugin.Tests.Geometry
{
    // Chaining segments into contours (032_Core ProfileBuilder/Contour); expected values worked out by hand.
    public class ContourChainingTests
    {
        // A 4 x 3 rectangle given out of order, two sides drawn backwards: the chain bottom → right (reversed) →
        // top (reversed) → left closes on the bottom's start, so its four outlines share four corner nodes, and the
        // frame around it is 4 wide.
        [Fact]
        public void SidesGivenOutOfOrderChainIntoOneClosedContour()
        {
            var builder = new ProfileBuilder();
            builder.Add(new Shapes.SegmentOutline(new Point(0, 0), new Point(4, 0)));
            builder.Add(new Shapes.SegmentOutline(new Point(0, 3), new Point(0, 0)));
            builder.Add(new Shapes.SegmentOutline(new Point(4, 3), new Point(4, 0)));
            builder.Add(new Shapes.SegmentOutline(new Point(0, 3), new Point(4, 3)));
            var document = new Document();
            var page = new Page(document);

            var profile = builder.CreateOutlines();
            var outlines = profile.GetOutlines(document, page).Cast<ConstructionOutline>().ToArray();

            Assert.Equal(4, outlines.Length);
            Assert.Equal(4, document.GetObjects().OfType<FreeNode>().Count());
            Assert.Same(outlines[0].StartNode, outlines[3].EndNode);
            Assert.Equal(4.0, profile.Minimum(), 9);
        }
    }
}
