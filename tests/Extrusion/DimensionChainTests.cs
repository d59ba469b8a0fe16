using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model2D;
using Xunit;

namespace SteelPlugin.Tests.Extrusion
{
    /// <summary>049's dimension chain (a 2D object of the plug-in, type 1015) drawn by the host.</summary>
    public class DimensionChainTests
    {
        [Fact]
        public void SegmentsAreDrawnScaledToTheBarWithTheirLabelsAndTheDimension()
        {
            var chain = new App.Extrusion.DimensionChain
            {
                // one row 100 long; two segments, the second starting where the first ends, square ends
                BaseOffsets = new List<(double, double)> { (100, 50) },
                SegmentPoints = new List<(double, double)> { (0, 0), (25, 0), (25, 0), (50, 0) },
                LabelObjects = new List<g.LabelObject> { new g.LabelObject("A"), new g.LabelObject("B") },
                DimensionValue = 100
            };
            new ExternalObject(chain, new Document(), null);
            var graphics = new TFlex.Drawing.Graphics();

            chain.HostDraw(graphics);

            // without nodes the bar runs from 0 to 400: a segment's ends are scaled by 400 / 100
            Assert.Equal(2, graphics.FilledPolylines.Count);
            Assert.Equal(new[] { 0.0, 100.0 }, graphics.FilledPolylines.Select(p => p.get_X(0)));
            Assert.Equal(new[] { 100.0, 200.0 }, graphics.FilledPolylines.Select(p => p.get_X(3)));
            Assert.Equal(new[] { "100", "A", "B" }, graphics.DrawnTexts.Select(t => t.Item2));
        }

        [Fact]
        public void EachRowDrawsTheSegmentsOnceScaledToItsOwnOffset()
        {
            var chain = new App.Extrusion.DimensionChain
            {
                // two rows, 100 and 200 long; the same two segments in each
                BaseOffsets = new List<(double, double)> { (100, 50), (200, 50) },
                SegmentPoints = new List<(double, double)> { (0, 0), (25, 0), (25, 0), (50, 0) },
                LabelObjects = new List<g.LabelObject> { new g.LabelObject("A"), new g.LabelObject("B") },
                DimensionValue = 100
            };
            new ExternalObject(chain, new Document(), null);
            var graphics = new TFlex.Drawing.Graphics();

            chain.HostDraw(graphics);

            // both bars run from 0 to 400: the first row scales by 400 / 100, the second by 400 / 200
            Assert.Equal(4, graphics.FilledPolylines.Count);
            Assert.Equal(new[] { 0.0, 100.0, 0.0, 50.0 }, graphics.FilledPolylines.Select(p => p.get_X(0)));
            Assert.Equal(new[] { 100.0, 200.0, 50.0, 100.0 }, graphics.FilledPolylines.Select(p => p.get_X(3)));
            Assert.Equal(new[] { "100", "A", "B", "100", "A", "B" }, graphics.DrawnTexts.Select(t => t.Item2));
        }
    }
}
