using Dimensioning;
using Fragments;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace SteelPlugin.Tests.App056
{
    // Sections of a profile spread along a guide.
    public class SweepGuideTests
    {
        [Fact]
        public void AGuideWithoutATangentYetGetsNoSections()
        {
            // an open guide of one straight metre along X
            var chain = new PointPolylineChecker();
            chain.AddPoint(new Point3D(0, 0, 0));
            chain.AddPoint(new Point3D(1, 0, 0));
            chain.IsDirty = false;
            var sweep = new SweepGuide(0.001);
            sweep.SetGuide(chain);

            sweep.RebuildSections();

            Assert.Empty(sweep.BuildSectionDecorations());
        }
    }
}
