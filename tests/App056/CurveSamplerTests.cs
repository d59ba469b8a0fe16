using System;
using System.Collections.Generic;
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

        // Three edges along X, 10 long together: 0 to 5, a half-long one from 5 (too short for a point), and one on a
        // line from the origin over parameters 5.5 to 10. A step of 3 from the start fits three points, 3 apart.
        private static ModelEdge[] EdgesAlongX() => new[]
        {
            new ModelEdge { Curve = new LineCurve(new Axis(new Point3D(0, 0, 0), new Direction(1, 0, 0))), Interval = new Interval(0, 5) },
            new ModelEdge { Curve = new LineCurve(new Axis(new Point3D(5, 0, 0), new Direction(1, 0, 0))), Interval = new Interval(0, 0.5) },
            new ModelEdge { Curve = new LineCurve(new Axis(new Point3D(0, 0, 0), new Direction(1, 0, 0))), Interval = new Interval(5.5, 10) },
        };

        private static double[] Xs(Dimensioning.PatternPointList points) =>
            Enumerable.Range(0, points.Count).Select(i => Math.Round(points[i].Point.X, 6)).ToArray();

        [Fact]
        public void EdgeSpacingCarriesTheStepOverAnEdgeWithoutAPoint()
        {
            var spacing = new Dimensioning.EdgeSpacing(EdgesAlongX().Cast<BaseEdge>().ToList())
            {
                Pitch = 3,
                Alignment = Dimensioning.EdgeSpacing.EdgeAlignment.Start,
            };

            Assert.Equal(new[] { 0d, 3d, 6d }, Xs(spacing.Generate()));
        }

        [Fact]
        public void WireSamplerCarriesTheStepOverAnEdgeWithoutAPoint()
        {
            var body = new ModelBody();
            body.Edges.AddRange(EdgesAlongX());
            var path = new TFlex.Model.Model3D.Path3D(TFlex.Application.NewDocument());
            path.Geometry.Wire = new ModelBodies(body);
            var sampler = new Dimensioning.WireSampler(path);
            sampler.SetSpacing(3);
            sampler.SetAnchor(Dimensioning.WireSampler.Alignment.Start);

            Assert.Equal(new[] { 0d, 3d, 6d }, Xs(sampler.Generate()));
        }

        // Each edge on its own, 1 in from both ends: an edge 10 long holds (10 - 2) / 2 = 4 points 2 apart (a span of 6)
        // after its start point; centred they stand 2 in from both ends, end-aligned the last one is 1 before the end.
        [Fact]
        public void EdgeSpacingPerEdgeCentresAndEndAlignsWithinTheMargins()
        {
            var edge = new ModelEdge { Curve = new LineCurve(new Axis(new Point3D(0, 0, 0), new Direction(1, 0, 0))), Interval = new Interval(0, 10) };
            var spacing = new Dimensioning.EdgeSpacing(new List<BaseEdge> { edge }) { Pitch = 2, Margin = 1, Fitted = true };

            Assert.Equal(new[] { 0d, 2d, 4d, 6d, 8d }, Xs(spacing.Generate()));
            spacing.Alignment = Dimensioning.EdgeSpacing.EdgeAlignment.End;
            Assert.Equal(new[] { 0d, 3d, 5d, 7d, 9d }, Xs(spacing.Generate()));
        }

        /// <summary>
        /// A straight profile from 0 to 1000 along X between cross planes at x = 300 and x = 700: from its middle (500)
        /// the nearest plane ahead is the one at 700, the nearest one behind the one at 300.
        /// </summary>
        [Fact]
        public void PlanesAheadAndBehindAreSoughtFromTheProfilesMiddle()
        {
            var x = new Direction(1, 0, 0);
            var path = new LineCurve(new Axis(new Point3D(0, 0, 0), x));
            var frame = new CoordinateSystem(new Point3D(0, 0, 0), x, new Direction(0, 1, 0), 1);
            var sampler = new Fragments.CurveSampler(null, new[] { new Point2D(-10, -10), new Point2D(10, 10) }, path, new Interval(0, 1000), frame);
            var planes = new[] { 300d, 700d }.Select(at => (BasePlane)new Plane(new Point3D(at, 0, 0), x, new Direction(0, 1, 0))).ToList().AsReadOnly();

            Assert.Equal(700d, sampler.FindClosestPlane(planes, 0, App.Geometry.Contracts.JointStyle.Plain).GetPlane().Origin.X, 6);
            Assert.Equal(300d, sampler.FindClosestPlane(planes, 0, App.Geometry.Contracts.JointStyle.Reinforced).GetPlane().Origin.X, 6);
        }
    }
}
