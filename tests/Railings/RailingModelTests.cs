using System.Linq;
using System.Reflection;
using App.Fragments;
using Gui;
using ParameterDialogs;
using Xunit;

namespace SteelPlugin.Tests.Railings
{
    // Rules of 006's railing model the railing job rests on: how the planner numbers the levels of a path's
    // segments, and the free width the bend builder leaves an infill. (The post's profile settings read their
    // models through the started plug-in's container.)
    [Collection("AppPaths")]
    public class RailingModelTests
    {
        private static FragmentLayout Segment(BendConstants.QuadrantKind quadrant, double width, double margin, Settings.Kind anchor) =>
            new FragmentLayout(null, BendConstants.CheckMode.Undefined, quadrant, 0, CurveKind.None, 0, width, 0, margin, 0, anchor);

        private static int Level(FragmentLayout layout) =>
            (int)typeof(FragmentLayout).GetMethod("GetLevel", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(layout, null);

        // A level ends after a segment turned by a width that is not a multiple of 180 (unless it runs on
        // continuously), after a margin of +-90, and after a hanging or standing segment; the next segment opens the
        // new level, and levels never go back.
        [Fact]
        public void PlannerOpensANewLevelAfterEachBreakingSegment()
        {
            var planner = new BendPlanner();
            var segments = new[]
            {
                Segment(BendConstants.QuadrantKind.Single, 0, 0, Settings.Kind.Vertically),
                Segment(BendConstants.QuadrantKind.Single, 90, 0, Settings.Kind.Vertically),
                Segment(BendConstants.QuadrantKind.Single, 90, 0, Settings.Kind.Continuous),
                Segment(BendConstants.QuadrantKind.Single, 180, -90, Settings.Kind.Vertically),
                Segment(BendConstants.QuadrantKind.Висевший, 0, 0, Settings.Kind.Vertically),
                Segment(BendConstants.QuadrantKind.Single, -360, 0, Settings.Kind.Vertically),
                Segment(BendConstants.QuadrantKind.Single, 0, 0, Settings.Kind.Vertically),
            };
            foreach (var segment in segments)
                planner.AddLink(segment);

            planner.NumberSegments();

            Assert.Equal(new[] { 0, 0, 1, 1, 2, 3, 3 }, segments.Select(Level).ToArray());
        }

        // The free width an infill gets between its posts: the post's length less both indents, the frame's width
        // (the linked frame's, else its default; without the frame the threshold's upper bound), the flange on both
        // sides in a framed infill, the depth in a grid and the gap in a grid or a braced one.
        [Fact]
        public void InfillWidthIsThePostsLengthLessIndentsFrameAndTheKindsOwnParts()
        {
            var parameters = new BendParameters { Setup = new Tint(), Profile = new ProbeSettings() };
            parameters.SetDurability(1000);
            parameters.SetSpeed(50);
            parameters.SetAcceleration(60);
            parameters.Frame.SetNumericValue(40);
            parameters.Flange.SetReading3(20);
            parameters.Flange.SetReading4(15);
            parameters.Flange.SetReading5(5);
            var threshold = new ThresholdSetting();
            threshold.SetUpper(30);

            parameters.SetCategory(BendConstants.CheckMode.Framed);
            Assert.Equal(1000 - 50 - 60 - 2 * 20 - 40, BendLineBuilder.ComputeOffset(parameters, threshold, true));
            Assert.Equal(1000 - 50 - 60 - 2 * 20 - 30, BendLineBuilder.ComputeOffset(parameters, threshold, false));
            parameters.SetCategory(BendConstants.CheckMode.Grid);
            Assert.Equal(1000 - 50 - 60 - 15 - 5 - 40, BendLineBuilder.ComputeOffset(parameters, threshold, true));
            parameters.SetCategory(BendConstants.CheckMode.Braced);
            Assert.Equal(1000 - 50 - 60 - 5 - 40, BendLineBuilder.ComputeOffset(parameters, threshold, true));
        }
    }
}
