using System.Linq;
using BoltEnums;
using ParameterDialogs;
using Xunit;

namespace SteelPlugin.Tests.ParameterDialogs
{
    /// <summary>040's bolt array combo boxes: which counts each array mode offers.</summary>
    public class ComboItemFactoryTests
    {
        [Fact]
        public void ModesOfferTheirOwnCounts()
        {
            // Mode B offers 3 to 8 and C offers eight items. D offers 1 alone, or 2 alone when
            // asked with its default.
            Assert.Equal(new object[] { 3, 4, 5, 6, 7, 8 }, ComboItemFactory.GetItemsByMode(BoltArrayMode.B).Select(x => x.Value));
            Assert.Equal(8, ComboItemFactory.GetItemsByMode(BoltArrayMode.C).Length);
            Assert.Equal(new object[] { 2 }, ComboItemFactory.GetItemsByModeWithDefault(BoltArrayMode.D).Select(x => x.Value));
            Assert.Equal(new object[] { 1 }, ComboItemFactory.GetItemsByMode(BoltArrayMode.D).Select(x => x.Value));
        }
    }
}
