using App.Placement;
using Xunit;

namespace SteelPlugin.Tests.App056
{
    // AngleHelper's angle between two bound plates, with the flag that tells the caller the angle is an outer one.
    public class AngleHelperTests
    {
        // Without plates there is no angle and no outer angle: the caller's flag, set before, reads 0 afterwards.
        [Fact]
        public void ElementAngleWithoutPlatesClearsTheCallersOuterAngleFlag()
        {
            ushort outer = 1;

            double angle = AngleHelper.ElementAngle(null, null, ref outer);

            Assert.Equal(0.0, angle);
            Assert.Equal(0, outer);
        }

        // Without plates the end angles take their defaults: 0 at the start and 45 at the finish of each plate.
        [Fact]
        public void ElementAnglesWithoutPlatesGiveTheCallerTheDefaultEndAngles()
        {
            double start1 = 10, start2 = 10, finish1 = 10, finish2 = 10;

            AngleHelper.ComputeElementAngles(null, null, ref start1, ref start2, ref finish1, ref finish2);

            Assert.Equal(new[] { 0.0, 0.0, 45.0, 45.0 }, new[] { start1, start2, finish1, finish2 });
        }
    }
}
