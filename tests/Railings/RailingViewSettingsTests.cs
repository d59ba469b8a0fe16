using System.Reflection;
using ParameterDialogs;
using Xunit;

namespace SteelPlugin.Tests.Railings
{
    // The view settings of a railing segment (ViewSettings, with its label's post plate) as a selection merges them:
    // under Mono these could not be made at all while SeriesOptions built its plate through the WPF control
    // AngleFlagParameter (a TypeLoadException); now made through the plain AngleFlagValue.
    [Collection("AppPaths")]
    public class RailingViewSettingsTests
    {
        private static void CopyFrom(ViewSettings target, ViewSettings source) =>
            typeof(ViewSettings).GetMethod("CopyFrom", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { source });

        // The plate is taken over as a copy of its own, under the key the selection agrees on; a key the selection
        // disagrees on is not taken (the target keeps its own).
        [Fact]
        public void MergeTakesThePlateAsACopyUnderTheAgreedKey()
        {
            var source = new ViewSettings();
            source.GetLabel().SetBrushKey("S355");
            var target = new ViewSettings();
            CopyFrom(target, source);
            Assert.Equal("S355", target.GetLabel().BrushKey());
            Assert.Equal("S355", target.GetLabel().GetBrush().f());
            Assert.NotSame(source.GetLabel().GetBrush(), target.GetLabel().GetBrush());

            source.GetLabel().SetBrushKey("S235");
            source.GetLabel().BrushKeySame = false;
            var other = new ViewSettings();
            string own = other.GetLabel().BrushKey();
            CopyFrom(other, source);
            Assert.Equal(own, other.GetLabel().BrushKey());
        }
    }
}
