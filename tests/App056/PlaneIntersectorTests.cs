using App.Config;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace SteelPlugin.Tests.App056
{
    // A strip 0.2 wide along Y, starting at the origin and running along X, met by lines along Z.
    public class PlaneIntersectorTests
    {
        private static Point3D Hit(double x, double y)
        {
            var strip = new PlaneIntersector(new Point3D(0, 0, 0), new Direction(1, 0, 0), new Direction(0, 0.2, 0));
            return strip.Intersect(new Axis(new Point3D(x, y, 1), new Direction(0, 0, 1))).Points()[0];
        }

        [Fact]
        public void IntersectDropsAHitBeforeTheStripStart()
        {
            // (0.05, 0.1) lies on the strip; (-0.05, 0.1) is as far across but before its start
            Point3D inside = Hit(0.05, 0.1);
            Assert.Equal(0.05, inside.X, 9);
            Assert.Equal(0.1, inside.Y, 9);
            Assert.Null(Hit(-0.05, 0.1));
        }
    }
}
