using AnchorPlate;
using Xunit;

namespace SteelPlugin.Tests.AnchorPlate
{
    public class SettingsPanelTests
    {
        [Fact]
        public void SecondModeShowsTheLimitRowAndFirstModeHidesIt()
        {
            var panel = new SettingsPanel();
            Assert.False(panel.GetLimitInput().IsVisible);

            // Index 1 is the second mode. Going back to 0 is checked too, because the row must
            // hide again and not only appear.
            panel.GetModeSelect().SelectedIndex = 1;
            Assert.True(panel.GetLimitInput().IsVisible);

            panel.GetModeSelect().SelectedIndex = 0;
            Assert.False(panel.GetLimitInput().IsVisible);
        }
    }
}
