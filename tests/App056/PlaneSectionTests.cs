using System.Collections.Generic;
using Dimensioning;
using Localization;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace SteelPlugin.Tests.App056
{
    // A section of edge loops by a plane, with the points and dimensions along its section line.
    public class PlaneSectionTests
    {
        [Fact]
        public void EdgesThatCloseNoLoopAfterResetLeaveTheSectionNotReady()
        {
            var plane = new Plane(new Point3D(0, 0, 0), new Direction(0, 0, 1), new Direction(1, 0, 0));
            // a circle of radius 50 mm closes a loop on its own
            var circle = new ModelEdge { Curve = new CircleCurve(0.05, new Point3D(0, 0, 0), new Direction(0, 0, 1), new Direction(1, 0, 0)), Interval = new Interval(0, 2 * System.Math.PI) };
            var section = new PlaneSection(new ElementData(), new List<List<BaseEdge>> { new List<BaseEdge> { circle } }, plane, PlaneSection.SectionMode.Auto, 0);
            section.SectionLine = new LineCurve(new Axis(new Point3D(0, 0, 0), new Direction(1, 0, 0)));
            section.SectionInterval = new Interval(0, 0.1);

            // one straight edge of 100 mm closes no loop
            var line = new ModelEdge { Curve = new LineCurve(new Axis(new Point3D(0, 0, 0), new Direction(1, 0, 0))), Interval = new Interval(0, 0.1) };
            section.Reset();
            section.AssignLoops(new List<List<BaseEdge>> { new List<BaseEdge> { line } }, plane, PlaneSection.SectionMode.Auto);
            section.Refresh();

            Assert.False(section.HasLoops);
            Assert.False(section.IsReady);
        }
    }
}
