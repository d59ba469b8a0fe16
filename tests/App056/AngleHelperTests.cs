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
    }
}
