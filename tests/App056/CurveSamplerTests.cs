using System;
using System.Linq;
using App.Config;
using C;
using Geometry;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace Tests.App056
{
    public class CurveSamplerTests
    {
        /// <summary>
        /// A profile bent along a circle: each edge of its bounding rectangle runs as a circle about the path's axis
        /// through its corner (radius 90 or 110 for a 20-wide profile on a radius of 100), starting at the corner.
        /// </summary>
        [Fact]
        public void ProfileOnCircleHasConcentricEdges()
        {
            var path = new CircleCurve(100, new Point3D(0, 0, 0), new Direction(0, 0, 1), new Direction(1, 0, 0));
            var plane = new CoordinateSystem(new Point3D(0, 100, 0), new Direction(-1, 0, 0), new Direction(0, 1, 0), 1);
            var sampler = new Fragments.CurveSampler(null, new[] { new Point2D(-10, -5), new Point2D(10, 5) }, path, new Interval(0, 2 * Math.PI), plane);

            var edges = sampler.GetPairs();

            Assert.Equal(4, edges.Count);
            var radii = edges.Select(e => Math.Round(((c.CircleSampler)e.Key).Radius, 6)).ToArray();
            Assert.Equal(new[] { 90d, 110d, 110d, 90d }, radii);
            foreach (var edge in edges)
                Assert.Equal(0d, edge.Key.ParameterAt(edge.Key.PointAt(0)), 6);
            Assert.Equal(100d, sampler.Origin().X, 6);
        }

        /// <summary>
        /// Angles about +Z from the X axis, full turn: (-1, 1) lies at 135 degrees, (-1, -1) at 225.
        /// </summary>
        [Fact]
        public void PositiveAngleAboutNormalCoversObtuseQuadrants()
        {
            var x = new Direction(1, 0, 0);
            var z = new Direction(0, 0, 1);

            Assert.Equal(135d, App.Model.Processing.VectorExtensions.AngleBetween(x, new Direction(-1, 1, 0), z, true), 6);
            Assert.Equal(225d, App.Model.Processing.VectorExtensions.AngleBetween(x, new Direction(-1, -1, 0), z, true), 6);
        }
    }
}
