using System;
using System.Collections.Generic;
using App.Config;
using App.Geometry.Contracts;
using App.Ranges;
using Fragments;
using Geometry;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace SteelPlugin.Tests.App056
{
    // The mate of two profiles (MateBuilder.BuildMate, which the joint-angle and section-pair code of 056 call on two
    // profile bodies): each profile's trim planes are the faces of the other that its axis crosses.
    public class MateBuilderTests
    {
        // A straight 1000 long profile of a square section (2 * half) along the line from the origin.
        private static CurveSampler Profile(Point3D origin, Direction along, Direction side, double half)
        {
            var section = new List<Point2D> { new Point2D(-half, -half), new Point2D(half, -half), new Point2D(half, half), new Point2D(-half, half) };
            var frame = new CoordinateSystem(origin, along, side, 1.0);
            return new CurveSampler(null, section, new LineCurve(new Axis(origin, along)), new Interval(0, 1000), frame);
        }

        private static double Along(BasePlane plane, Direction direction) => Math.Abs(plane.Normal.NormalizedVector() * direction.NormalizedVector());

        // A 100 x 100 profile along X met at 45 degrees by a 60 x 60 one through (200, 0, 0).
        [Fact]
        public void SkewMateTrimsEachProfileAtTheOthersFacesAndMitresThroughTheCrossing()
        {
            var x = new Direction(1, 0, 0);
            var diagonal = new Direction(1, 1, 0).NormalizedVector();
            var across = new Direction(-1, 1, 0).NormalizedVector();
            var first = Profile(new Point3D(0, 0, 0), x, new Direction(0, 1, 0), 50);
            var second = Profile(new Point3D(200, 0, 0), diagonal, across, 30);

            IPlaneSource planes = MateBuilder.BuildMate(first, second);

            // The first profile is trimmed on the second's side faces, where its axis crosses them (x = 200 +- 30 * sqrt 2),
            // the nearer one to its reference point first.
            Assert.Equal(200 + 30 * Math.Sqrt(2), planes.SecondPlane.Origin.X, 6);
            Assert.Equal(200 - 30 * Math.Sqrt(2), planes.FourthPlane.Origin.X, 6);
            Assert.Equal(1.0, Along(planes.SecondPlane, across), 6);
            Assert.Equal(1.0, Along(planes.FourthPlane, across), 6);
            // The second is trimmed on the first's faces y = +-50.
            Assert.Equal(50.0, planes.ThirdPlane.Origin.Y, 6);
            Assert.Equal(-50.0, planes.FifthPlane.Origin.Y, 6);
            Assert.Equal(1.0, Along(planes.ThirdPlane, new Direction(0, 1, 0)), 6);
            Assert.Equal(1.0, Along(planes.FifthPlane, new Direction(0, 1, 0)), 6);
            // The mitre plane goes through the crossing of the axes at equal angles to both.
            Assert.Equal(0.0, planes.FirstPlane.Origin.Distance(new Point3D(200, 0, 0)), 6);
            Assert.Equal(Along(planes.FirstPlane, x), Along(planes.FirstPlane, diagonal), 6);
        }
    }
}
