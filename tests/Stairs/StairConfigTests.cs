using App.Utilities;
using D;
using TFlex.Model;
using Xunit;

namespace SteelPlugin.Tests.Stairs
{
    /// <summary>
    /// 057's spiral-stair handrail elements (StairConfig) tell what differs from other settings, as the stair's command
    /// asks before it rebuilds.
    /// </summary>
    public class StairConfigTests
    {
        // Two settings made alike hold equal values in parameters of their own (elements, steps, binding): nothing
        // differs. A depth of 50 against 0 is a change of the assembly's sizes (Bit1).
        [Fact]
        public void GetChanges_OfEqualValuesInSeparateParametersIsNone_AndAChangedDepthIsBit1()
        {
            var context = new ModelContext(null, null);
            var first = new StairConfig(context);
            var second = new StairConfig(context);

            Assert.Equal(App.Utilities.Options.None, first.GetChanges(second));

            second.SetDepth(new Parameter(50));
            Assert.Equal(App.Utilities.Options.Bit1, first.GetChanges(second));
        }
    }
}
