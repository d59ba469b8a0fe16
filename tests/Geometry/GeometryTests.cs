using System;
using System.Linq;
using TFlex.Model.Model3D.Geometry;
using Xunit;
using Point = TFlex.Drawing.Point;

namespace SteelPlugin.Tests.Geometry
{
    // Rules of the geometry library (032_Core) that the other parts rest on; expected values worked out by hand.
    public class GeometryTests
    {
        private const int Digits = 9;

        [Fact]
        public void TwoLinesCrossAtOnePoint()
        {
            // (0,0) + t(1,1) meets (2,0) + s(0,1) at t = 2: the point (2,2).
            var first = new Geometry2.Line(new Point(0, 0), new Geometry2.Vector2D(1, 1));
            var second = new Geometry2.Line(new Point(2, 0), new Geometry2.Vector2D(0, 1));
            Point p = Geometry2.Line.Intersect(first, second);
            Assert.Equal(2.0, p.X, Digits);
            Assert.Equal(2.0, p.Y, Digits);
        }

        [Fact]
        public void ParallelLinesApartDoNotMeet()
        {
            var first = new Geometry2.Line(new Point(0, 0), new Geometry2.Vector2D(1, 0));
            var second = new Geometry2.Line(new Point(0, 1), new Geometry2.Vector2D(1, 0));
            Assert.Equal(Geometry2.IntersectionResult.IntersectionKind.None, Geometry2.Line.Intersection(first, second).Kind());
            Assert.True(double.IsNaN(Geometry2.Line.Intersect(first, second).X));
        }

        [Fact]
        public void CircleThroughThreePoints()
        {
            // (5,7), (-2,6) and (2,-2) are all 5 from (2,3).
            var circle = Geometry2.Circle.FromThreePoints(new Point(5, 7), new Point(-2, 6), new Point(2, -2));
            Assert.Equal(2.0, circle.Center().X, Digits);
            Assert.Equal(3.0, circle.Center().Y, Digits);
            Assert.Equal(5.0, circle.Radius(), Digits);
        }

        [Fact]
        public void BoundingBoxGrowsToTakeInAPoint()
        {
            // Box (0,0)-(2,1) taking in (3,-1) becomes (0,-1)-(3,1), centre (1.5,0).
            var box = Geometry2.BoundingBox.ExpandToPoint(new Point(3, -1), new Geometry2.BoundingBox(new Point(0, 0), new Point(2, 1)));
            Assert.Equal(new Point(0, -1), box.Min());
            Assert.Equal(new Point(3, 1), box.Max());
            Assert.Equal(new Point(1.5, 0), Geometry2.BoundingBox.Center(box));
        }

        [Fact]
        public void CubicSolverFindsAllThreeRoots()
        {
            // x³ - 6x² + 11x - 6 = (x-1)(x-2)(x-3).
            var roots = new double[3];
            Assert.Equal(3, Geometry2.RootSolver.SolveCubic(roots, -6, 11, -6, 1e-9));
            Assert.Equal(new[] { 1.0, 2.0, 3.0 }, roots.OrderBy(r => r).Select(r => Math.Round(r, Digits)));
        }

        [Fact]
        public void QuarticSolverFindsAllFourRoots()
        {
            // x⁴ - 5x² + 4 = (x²-1)(x²-4).
            var roots = new double[4];
            Assert.Equal(4, Geometry2.RootSolver.SolveQuartic(roots, 0, -5, 0, 4, 1e-9));
            Assert.Equal(new[] { -2.0, -1.0, 1.0, 2.0 }, roots.OrderBy(r => r).Select(r => Math.Round(r, Digits)));
        }

        [Fact]
        public void InverseOfAMatrixWithZeroInTheFirstPivotLeavesTheMatrixAsItWas()
        {
            // [[0,1,0],[2,0,0],[0,0,4]] maps (x,y,z) to (y,2x,4z), so its inverse maps (u,v,w) to (v/2,u,w/4):
            // [[0,0.5,0],[1,0,0],[0,0,0.25]]. Row 0 takes its pivot from row 1, the only row with a nonzero first entry.
            var matrix = new Geometry2.Matrix(new[] { new[] { 0.0, 1, 0 }, new[] { 2.0, 0, 0 }, new[] { 0.0, 0, 4 } });
            var inverse = matrix.Inverse();
            var expected = new[] { new[] { 0.0, 0.5, 0 }, new[] { 1.0, 0, 0 }, new[] { 0.0, 0, 0.25 } };
            for (int row = 0; row < 3; row++)
                for (int column = 0; column < 3; column++)
                    Assert.Equal(expected[row][column], inverse.GetValue(row, column).Value, Digits);
            Assert.Equal(1.0, matrix.GetValue(0, 1).Value);
            Assert.Equal(2.0, matrix.GetValue(1, 0).Value);
            Assert.Equal(4.0, matrix.GetValue(2, 2).Value);
        }

        [Fact]
        public void AngleRangeAboveAFullTurnHoldsTheAnglesOfItsNormalizedForm()
        {
            // 2π+1 .. 2π+2 is the turn from 1 to 2 rad: 1.5 lies in it, 2.5 does not.
            var range = new Core.ParameterRange(2 * Math.PI + 1, 2 * Math.PI + 2);
            Assert.True(GeometryTools.IntervalHelpers.Contains(range, 1.5));
            Assert.False(GeometryTools.IntervalHelpers.Contains(range, 2.5));
        }

        [Fact]
        public void EllipseBecomesConicCoefficients()
        {
            // Centre (1,2), axes 4 and 2: (x-1)²/4 + (y-2)² - 1 = 0.25x² + y² - 0.5x - 4y + 3.25.
            var conic = new Core.ConicQuadric(1, 2, 4, 2, 0);
            Assert.Equal(0.25, conic.XSquared(), Digits);
            Assert.Equal(0.0, conic.XyTerm(), Digits);
            Assert.Equal(1.0, conic.YSquared(), Digits);
            Assert.Equal(-0.5, conic.XLinear(), Digits);
            Assert.Equal(-4.0, conic.YLinear(), Digits);
            Assert.Equal(3.25, conic.Constant(), Digits);
        }

        [Fact]
        public void TwoEllipsesCrossWhereTheQuarticHasItsRealRoots()
        {
            // x²/4 + y² = 1 and x² + y²/4 = 1 cross where x² = y² = 4/5: y = ±2/√5, each twice.
            var quartic = Core.ConicQuadric.IntersectConics(new Core.ConicQuadric(0, 0, 4, 2, 0), new Core.ConicQuadric(0, 0, 2, 4, 0));
            double y = 2 / Math.Sqrt(5);
            Assert.True(quartic.HasRealRoots());
            Assert.Equal(new[] { -y, -y, y, y }.Select(r => Math.Round(r, 6)), quartic.RealRoots().OrderBy(r => r).Select(r => Math.Round(r, 6)));
        }

        [Fact]
        public void PointGoesOntoThePlaneAndBack()
        {
            // Plane through (1,2,3) with normal +Z and X axis +X, so its Y axis is Normal x X = +Y.
            // With scale 2 the sketch point (1,-3) lies at (1,2,3) + 2·(1,0,0) - 6·(0,1,0) = (3,-4,3).
            var plane = new Geometry2.SketchPlane(new Plane(new Point3D(1, 2, 3), new Direction(0, 0, 1), new Direction(1, 0, 0))) { ScaleFactor = 2 };
            Point3D p = plane.ToPoint3D(new Point(1, -3));
            Assert.Equal(new[] { 3.0, -4.0, 3.0 }, new[] { p.X, p.Y, p.Z }.Select(v => Math.Round(v, Digits)));
            // A point off the plane loses its height on the way back.
            Point back = plane.ToPoint2D(new Point3D(3, -4, 10));
            Assert.Equal(1.0, back.X, Digits);
            Assert.Equal(-3.0, back.Y, Digits);
        }

        [Fact]
        public void DistanceAlongAnAxisIsSignedAndInDirectionUnits()
        {
            // Axis from the origin along (2,0,0); (-6,1,0) projects to (-6,0,0): 6 / 2 = 3, behind the origin.
            var axis = new Axis(new Point3D(0, 0, 0), new Direction(2, 0, 0));
            Assert.Equal(-3.0, global::Geometry.GeometryExtensions.SignedDistanceToAxis(axis, new Point3D(-6, 1, 0)), Digits);
        }

        [Fact]
        public void FrameMapsIntoLocalCoordinatesAndBack()
        {
            // Origin (1,1), X along (0,2) → x̂ = (0,1), ŷ = x̂ turned left = (-1,0); (3,4) is offset (2,3): local (3,-2).
            var frame = new Core.Frame2D(new global::Geometry.Point2D(1, 1), new global::Geometry.Vector2D(0, 2));
            var local = frame.Apply(new global::Geometry.Point2D(3, 4));
            Assert.Equal(3.0, local.X, Digits);
            Assert.Equal(-2.0, local.Y, Digits);
            var global = frame.ApplyLinear(local);
            Assert.Equal(3.0, global.X, Digits);
            Assert.Equal(4.0, global.Y, Digits);
        }

        [Fact]
        public void UprightLineCrossesAnEllipseTwice()
        {
            // The ellipse about (0,0) with semi-axes 2 along X and 1 along Y meets the line x = 1 where
            // y² = 1 - 1/4: at (1, -√3/2) and (1, √3/2).
            var ellipse = global::Geometry.GeometryFactory.CurveFromOriginAndVector(new global::Geometry.Point2D(0, 0), new global::Geometry.Vector2D(2, 0), 0.5, 0, 2 * Math.PI);
            var line = global::Geometry.GeometryFactory.LineFromPoints(new global::Geometry.Point2D(1, -5), new global::Geometry.Point2D(1, 5));
            var hits = global::Geometry.CurveIntersector.Intersect(ellipse, line).Select(h => h.Point).OrderBy(p => p.Y).ToArray();
            Assert.Equal(2, hits.Length);
            Assert.Equal(1.0, hits[0].X, Digits);
            Assert.Equal(-Math.Sqrt(3) / 2, hits[0].Y, Digits);
            Assert.Equal(1.0, hits[1].X, Digits);
            Assert.Equal(Math.Sqrt(3) / 2, hits[1].Y, Digits);
        }

        [Fact]
        public void TurnedCircleTakesItsAnglesFromItsPlacement_AndSoDoesItsCopy()
        {
            // Centre (1,1), radius 2, placed along +Y: the angle 0 lies at (1,3), so (1,4) above the centre snaps there,
            // and π/2 a quarter turn further left, at (-1,1).
            var centre = new global::Geometry.Point2D(1, 1);
            var circle = new Core.CircleCurve2(centre, 2, new global::Geometry.Axis2D(centre, new global::Geometry.Vector2D(0, 1)));
            var snapped = circle.Snap(new global::Geometry.Point2D(1, 4));
            Assert.Equal(1.0, snapped.X, Digits);
            Assert.Equal(3.0, snapped.Y, Digits);
            var quarter = ((Core.CircleCurve2)circle.Clone()).PointAt(Math.PI / 2);
            Assert.Equal(-1.0, quarter.X, Digits);
            Assert.Equal(1.0, quarter.Y, Digits);
        }

        [Fact]
        public void ContextCountsItsMessagesAndChildrenApart()
        {
            // Two messages stored and one child context made: 2 messages, 1 child.
            var context = new LoggingContext();
            context.Add("first");
            context.Add("second");
            context.CreateChild();
            Assert.Equal(2, context.MessageCount());
            Assert.Equal(1, context.ChildCount());
        }

        private sealed class LoggingContext : global::Geometry.MessageContext
        {
            public void Add(string text) => Log(this, text);
        }

        [Fact]
        public void ConvertingCurvesLeavesTheProjectorScale()
        {
            // XY plane, default scale 0.001: the arc about (10,0) of radius 5 becomes a circle about (10,0,0) of
            // radius 5, and afterwards, a line converted too, (1000,500) still lies at (1, 0.5, 0).
            var projector = new Geometry2.PlaneProjector(new Plane(new Point3D(0, 0, 0), new Direction(0, 0, 1), new Direction(1, 0, 0)));
            var circle = (CircleCurve)projector.ConvertFromGeometry(global::Geometry.GeometryFactory.ArcFromCenterAndAngles(new global::Geometry.Point2D(10, 0), 5, 0, Math.PI)).Curve;
            projector.ConvertFromGeometry(global::Geometry.GeometryFactory.LineFromPoints(new global::Geometry.Point2D(0, 0), new global::Geometry.Point2D(4, 0)));
            Point3D p = projector.ToWorldPoint(1000, 500);
            Assert.Equal(new[] { 10.0, 0.0, 0.0, 5.0 }, new[] { circle.Center.X, circle.Center.Y, circle.Center.Z, circle.Radius }.Select(v => Math.Round(v, Digits)));
            Assert.Equal(new[] { 1.0, 0.5, 0.0 }, new[] { p.X, p.Y, p.Z }.Select(v => Math.Round(v, Digits)));
        }

        [Fact]
        public void CircleSampledAtAQuarterTurnGivesItsTopPoint()
        {
            // Centre (1,1), radius 2: a quarter of the turn is the angle π/2, the point (1,3), 2π·2/4 = π along.
            var snap = new Shapes.CircleSegment(new Point(1, 1), 2).SampleAt(0.25);
            Assert.Equal(1.0, snap.Position.X, Digits);
            Assert.Equal(3.0, snap.Position.Y, Digits);
            Assert.Equal(Math.PI, snap.Parameter, Digits);
        }

        [Fact]
        public void ArcFromStartEndAndCentreHasTheLengthOfItsRadius()
        {
            // Centre (5,5), start (15,5), end (5,15): radius 10 over a quarter turn, 10·π/2 = 5π long.
            var arc = Shapes.ThreePointArc.FromStartEndCenter(new Point(15, 5), new Point(5, 15), new Point(5, 5));
            Assert.Equal(5 * Math.PI, arc.ArcLength(), Digits);
        }
    }
}
