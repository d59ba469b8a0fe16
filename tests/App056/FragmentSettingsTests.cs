using App.Geometry.Contracts;
using TFlex.Model;
using Xunit;

namespace SteelPlugin.Tests.App056
{
    public class FragmentSettingsTests
    {
        /// <summary>Marking against other settings keeps only the fields they share, parameters included.</summary>
        [Fact]
        public void MarkChanges_keeps_shared_fields_and_clears_differing_ones()
        {
            var first = new FragmentSettings();
            var second = new FragmentSettings();
            second.SetSecondaryParameter(new Parameter(80));
            second.SetLabel("other");

            // Both start from defaults, and only the secondary parameter and the label differ, so
            // only their Use flags turn false.
            first.MarkChanges(second, false);

            Assert.True(first.UsePrimaryParameter);
            Assert.False(first.UseSecondaryParameter);
            Assert.False(first.UseLabel);
            Assert.True(first.UseLinkMode);
        }
    }
}
