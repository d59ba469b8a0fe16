using System;
using a;
using D;
using f;
using Factories;
using Fragments;
using SteelPlugin.Tests.Start;
using TFlex;
using TFlex.Drawing;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace SteelPlugin.Tests.Factories
{
    /// <summary>
    /// 019: the rod profile fragment factory as the started plug-in's container gives it, and the label offset rule.
    /// </summary>
    [Collection("AppPaths")]
    public class FactoriesTests
    {
        private readonly StartedPlugin started;

        public FactoriesTests(StartedPlugin started) => this.started = started;

        [Fact]
        public void FragmentFactory_PlacesTheProfileFragmentAtTheLcs_AndCentresTheHandleOnIt()
        {
            // A new document per test, so objects built by other tests are not in it.
            var document = Application.NewDocument();
            // The LCS origin is at x = 5, so a handle centred on it has Center.X = 5.
            var lcs = new PointsLCS(document) { PointToOrigin = new BasePoint3D(5, 0, 0) };
            var record = new SectionRecord(1, Guid.NewGuid(), "p.grb")
            {
                Description = new SectionDescription("L", "L 50", "N1", SectionShape.EqualAngle),
                Dimensions = new Status.SectionDimensions(50, 50, 5, 0, 0, 0, 0, 0, 0)
            };

            // The cast throws InvalidCastException if the container's factory returns a handle of
            // another type.
            var handle = (j.ProfileFragmentHandle)started.Container.Resolve<IFragmentFactory>().Create(new SectionModel(record, "L", "angle.grb"), document, lcs, "R1");

            Assert.Same(lcs, handle.Fragment.TargetLCS);
            Assert.Equal("R1", handle.Fragment.FragmentLCSName);
            Assert.Equal(5, handle.Center.X);
        }

        [Fact]
        public void TextOffset_InThePolyline_IsHalfTheSpanLessTheOffset_AndAtTheEnd_TheAlignedLabelWidth()
        {
            var document = Application.NewDocument();
            var ruler = new RulerLabel(30, 8);
            var p1 = new ModelPoint3D(0, 0, 0);
            var p2 = new ModelPoint3D(100, 0, 0);
            // The expected values divide by this scale, so the assertions hold at whatever scale
            // the document has.
            double scale = new UnitConverter(document).Scale;

            // Span 100, half 50, offset 10: with scale 1 the expected value is (50 - 10) / 1 = 40.
            double middle = TextOffsetCalculator.CalculateTextOffset(document, ruler, RulerAlignment.Center, RulerPosition.PositionInPolyline, new Point(10, 0), new Parameter(0), p1, p2);
            // Right-aligned at the polyline's end: with scale 1 the expected value is 30, the
            // label's first value.
            double end = TextOffsetCalculator.CalculateTextOffset(document, ruler, RulerAlignment.Right, RulerPosition.EndOfPolyline, new Point(0, 0), new Parameter(-360), p1, p2);

            Assert.Equal((50 - 10 * scale) / scale, middle, 9);
            Assert.Equal(30 / scale, end, 9);
        }
    }
}
