using System;
using System.Collections.Generic;
using App.Config;
using App.Geometry.Contracts;
using Fragments;
using Geometry;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace SteelPlugin.Tests.App056
{
    // A profile's end cut at a plane (IOperationBody.ApplyToPlane of a profile along a line, worked out by
    // MateBuilder.ComputePlaneMate): the cut's kind tells the end, its angles the plane's tilt, and the profile then
    // ends at the plane.
    public class EndCutTests
    {
        private static Plane TiltedAboutZ(double x, double degrees)
        {
            var normal = new Direction(Math.Cos(degrees * Math.PI / 180), Math.Sin(degrees * Math.PI / 180), 0);
            return new Plane(new Point3D(x, 0, 0), normal, normal.MakeOrtho());
        }

        [Fact]
        public void PlaneAheadCutsTheFarEndAndPlaneBehindTheNearEndAtThePlanesTilt()
        {
            var start = new Point3D(0, 0, 0);
            var section = new List<Point2D> { new Point2D(-50, -50), new Point2D(50, -50), new Point2D(50, 50), new Point2D(-50, 50) };
            var profile = new CurveSampler(null, section, new LineCurve(new Axis(start, new Direction(1, 0, 0))), new Interval(0, 1000),
                new CoordinateSystem(start, new Direction(1, 0, 0), new Direction(0, 1, 0), 1.0), start);

            Assert.Equal(NotchKind.None, profile.ApplyToPlane(TiltedAboutZ(600, 30)));
            Assert.Equal(30.0, Math.Abs(profile.Solution().EndValue()), 6);
            Assert.Equal(90.0, Math.Abs(profile.Solution().StartValue()), 6);
            Assert.Equal(600.0, profile.Range().End, 6);

            Assert.Equal(NotchKind.Rectangular, profile.ApplyToPlane(TiltedAboutZ(-100, 30)));
            Assert.Equal(30.0, Math.Abs(profile.Solution().MaxValue()), 6);
            Assert.Equal(90.0, Math.Abs(profile.Solution().MinValue()), 6);
            Assert.Equal(30.0, Math.Abs(profile.Solution().EndValue()), 6);
            Assert.Equal(-100.0, profile.Range().Start, 6);
            Assert.Equal(600.0, profile.Range().End, 6);
        }

        // A profile bent on a circle of radius 100 about Z, from (100, 0, 0) on: the plane x = 50 crosses it at 60 degrees
        // ahead of its start and 60 degrees behind it. The hit behind cuts the near end (Rectangular, angles in max/min), the
        // hit ahead the far end (None, angles in start/end); the angle is the one between the plane's normal and the radius
        // at the hit, 60 degrees.
        [Fact]
        public void CircularProfileCutBehindIsTheNearEndAndAheadTheFarEnd()
        {
            var start = new Point3D(100, 0, 0);
            var section = new List<Point2D> { new Point2D(-10, -10), new Point2D(10, 10) };
            var path = new CircleCurve(100, new Point3D(0, 0, 0), new Direction(0, 0, 1), new Direction(1, 0, 0));
            var frame = new CoordinateSystem(start, new Direction(0, 1, 0), new Direction(1, 0, 0), 1.0);
            var plane = new Plane(new Point3D(50, 0, 0), new Direction(1, 0, 0), new Direction(0, 1, 0));

            var behind = new CurveSampler(null, section, path, new Interval(0, Math.PI), frame, start);
            Assert.Equal(NotchKind.Rectangular, behind.ApplyPlaneHit(MateBuilder.FindMateByType(behind, plane, JointStyle.Plain, 0)));
            Assert.Equal(60.0, Math.Abs(behind.Solution().MaxValue()), 6);

            var ahead = new CurveSampler(null, section, path, new Interval(0, Math.PI), frame, start);
            Assert.Equal(NotchKind.None, ahead.ApplyPlaneHit(MateBuilder.FindMateByType(ahead, plane, JointStyle.Reinforced, 0)));
            Assert.Equal(60.0, Math.Abs(ahead.Solution().EndValue()), 6);
        }

        // A piece of a profile between two points with its end cuts (Dimensioning.AngularDimension, the piece of a
        // member that split or dimension fragments are made of): the fragment made of it stands in the document.
        [Fact]
        public void PieceBetweenTwoPointsIsMadeAsAFragmentThatStaysInTheDocument()
        {
            TFlex.Model.Document document = TFlex.Application.NewDocument();
            var source = App.Fragments.FragmentBase.Wrap(new Status.SteelSection(1, Guid.NewGuid(), "IPE100.grb"));
            var frame = new CoordinateSystem(new Point3D(0, 0, 0), new Direction(1, 0, 0), new Direction(0, 1, 0));
            var piece = new Dimensioning.AngularDimension(source, frame) { StartPoint = new Point3D(0, 0, 0), EndPoint = new Point3D(0.2, 0, 0) };

            TFlex.Model.Model3D.Fragment3D fragment = piece.BuildFragment(document);

            Assert.Same(document, fragment.Document);
            Assert.Contains(fragment, document.Objects);
        }
    }
}
