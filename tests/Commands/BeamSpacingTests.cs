using BeamDistribution;
using I;
using Xunit;

namespace SteelPlugin.Tests.Commands
{
    /// <summary>047's "linear array of beams": where the beams of a row fall along the path.</summary>
    public class BeamSpacingTests
    {
        [Fact]
        public void RowSpreadsBeamsByMethodMirrorMeasuresFromTheEndAndAClosedLineTakesItsStartOnce()
        {
            var parameters = new DistributionParameters();
            var option = parameters.LinearDistributeOption;

            // 1000 long, steps of at most 300: four equal steps of 250, ends taken.
            option.Type = DistanceSettings.DistanceMethod.VariableDistance;
            option.DistributeToEnds = true;
            Assert.Equal(new[] { 0d, 250, 500, 750, 1000 }, parameters.GetPositions(1000));

            // Four beams between the ends: five equal gaps.
            option.Type = DistanceSettings.DistanceMethod.BeamCount;
            option.DistributeToEnds = false;
            option.BeamCountDistributeDistance.SetCount(4);
            Assert.Equal(new[] { 200d, 400, 600, 800 }, parameters.GetPositions(1000));

            // Fixed step 300 from 100 free at the start, 200 kept free at the end; mirrored from the end.
            option.Type = DistanceSettings.DistanceMethod.FixedDistance;
            option.FixedDistributeDistance.SetMinDistance(100);
            option.FixedDistributeDistance.SetMaxDistance(200);
            Assert.Equal(new[] { 100d, 400, 700 }, parameters.GetPositions(1000));
            parameters.SetMirrored(true);
            Assert.Equal(new[] { 300d, 600, 900 }, parameters.GetPositions(1000));

            // A closed line's end is its start: steps of at most 300 with the ends taken put no second beam there.
            parameters.SetMirrored(false);
            option.Type = DistanceSettings.DistanceMethod.VariableDistance;
            option.DistributeToEnds = true;
            option.A(true);
            Assert.Equal(new[] { 0d, 250, 500, 750 }, parameters.GetPositions(1000));
        }
    }
}
