using System;
using a;
using Fragments;
using TFlex;
using TFlex.Model.Model3D;
using Xunit;

namespace SteelPlugin.Tests.Fragments
{
    /// <summary>
    /// 021's sketch parameters: a catalogue section's dimensions become the sketch's dimensions by its shape, and its
    /// builder fixes the sketch fragment on an LCS.
    /// </summary>
    [Collection(nameof(Services.HostCollection))]
    public class SectionModelTests
    {
        /// <summary>
        /// Only shape, height and width vary. The other dimensions are fixed, and the fourth, 9, is
        /// what a tapered channel's Depth must equal.
        /// </summary>
        private static SectionRecord Record(SectionShape shape, double height, double width) =>
            new SectionRecord(7, Guid.NewGuid(), "p.grb")
            {
                Description = new SectionDescription("U", "U 200", "N1", shape),
                Dimensions = new Status.SectionDimensions(height, width, 6, 9, 4, 3, 2, 1, 0)
            };

        [Fact]
        public void TaperedChannel_TakesItsRadiusFromTheHeightAndItsDepthFromTheFlange()
        {
            var small = new SectionModel(Record(SectionShape.ChannelTapered, 200, 80));
            var large = new SectionModel(Record(SectionShape.ChannelTapered, 400, 110));
            var hexagon = new SectionModel(Record(SectionShape.HexagonBar, 0, 30));

            // Heights 200 and 400 give radii 8 and 5, so the radius follows the height and not the
            // width.
            Assert.Equal(8, small.Radius);
            Assert.Equal(5, large.Radius);
            Assert.Equal(9, small.Depth);
            // With width 30 and height 0, the expected Length is 2 · 30 / √3 ≈ 34.64.
            Assert.Equal(60 / Math.Sqrt(3), hexagon.Length, 9);
        }

        [Fact]
        public void Builder_FixesTheSketchFragmentOnTheLcs()
        {
            var document = Application.NewDocument();
            var lcs = new PointsLCS(document);
            var model = new SectionModel(Record(SectionShape.Strip, 40, 5), "S", "strip.grb");

            Fragment3D fragment = model.Builder.CreateFragment(document, lcs, "S1");

            Assert.Same(lcs, fragment.TargetLCS);
            Assert.Equal("S1", fragment.Name);
            Assert.Equal("strip.grb", fragment.FilePath);
            // The sketch fragment must stay out of the new bill of materials.
            Assert.Equal(IncludeInBom.No, fragment.IncludeInNewBom);
        }
    }
}
