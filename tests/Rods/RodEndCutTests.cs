using System.Linq;
using f;
using G;
using K;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace SteelPlugin.Tests.Rods
{
    /// <summary>
    /// 059's rod end cuts: each end against the nearest of the work planes given, and two rods against the mitre plane of
    /// their joint.
    /// </summary>
    [Collection(nameof(Services.HostCollection))]
    public class RodEndCutTests
    {
        private static Rod Rod(double x1, double y1, double x2, double y2) =>
            new Rod(null, new BasePoint3D(x1, y1, 0), new BasePoint3D(x2, y2, 0));

        [Fact]
        public void EachEnd_IsCutAgainstTheNearestPlane_WithTheGapGiven()
        {
            Document document = Application.NewDocument();
            var planes = new[] { -10.0, 95.0, 300.0 }.Select(x => new Workplane(document) { Geometry = { Plane = new ModelPlane(new BasePoint3D(x, 0, 0), new BaseDirection(1, 0, 0), new BaseDirection(0, 1, 0)) } }).ToArray();
            Rod rod = Rod(0, 0, 100, 0);

            RodEndCutter.CutEnds(rod, a.CuttingSurfaces.Planes(planes, document), 2, a.CuttingSurfaces.Faces(planes), false);

            Assert.Equal(new[] { -10.0, 95.0 }, rod.Cuts.Select(c => c.Point.X));
            Assert.Equal(RodEnd.A, rod.Cuts[0].End);
            Assert.Equal(RodEnd.B, rod.Cuts[1].End);
            Assert.All(rod.Cuts, c => Assert.Equal(2, c.Distance));
        }

        [Fact]
        public void RodsMeetingAtACorner_AreCutOnTheMitre_AndParallelRodsAreLeft()
        {
            Rod first = Rod(0, 0, 100, 0), second = Rod(100, 0, 100, 100);
            Rod parallel = Rod(0, 10, 100, 10);

            RodEndCutter.CutAtJoint(first, second, 0);
            RodEndCutter.CutAtJoint(first, parallel, 0);

            RodCut a = Assert.Single(first.Cuts), b = Assert.Single(second.Cuts);
            Assert.Equal(RodEnd.B, a.End);
            Assert.Equal(RodEnd.A, b.End);
            Assert.Equal(100, a.Point.X, 9);
            Assert.Equal(0, a.Point.Y, 9);
            // from the joint the first keeps its arm along -X, the second its arm along +Y: the mitre halving their angle
            // has the normal (1, 1, 0)/√2 (either way round), and the kept parts stand on opposite sides of it
            Assert.Equal(1 / System.Math.Sqrt(2), System.Math.Abs(a.Plane.Normal.X), 9);
            Assert.Equal(a.Plane.Normal.X, a.Plane.Normal.Y, 9);
            Assert.Same(a.Plane, b.Plane);
            Assert.True(Side(a.Plane, first.Start) * Side(a.Plane, second.End) < 0);
            Assert.Empty(parallel.Cuts);
        }

        /// <summary>Which side of the plane the point stands on: the sign of its distance along the plane's normal.</summary>
        private static double Side(BasePlane plane, BasePoint3D point) =>
            (point.X - plane.Origin.X) * plane.Normal.X + (point.Y - plane.Origin.Y) * plane.Normal.Y + (point.Z - plane.Origin.Z) * plane.Normal.Z;
    }
}
