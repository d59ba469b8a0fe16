using Dimensioning;
using Xunit;

namespace SteelPlugin.Tests.App056
{
    // The builder of a catalogue item: its Guid looked up in the catalogue, the built-in universal beam otherwise.
    public class ItemBuilderTests
    {
        [Fact]
        public void BuilderWithoutCatalogueBuildsTheBuiltInBeam()
        {
            // CreateEmpty has no catalogue to look in: the item is the built-in beam, 200 high and 100 wide.
            var item = ItemBuilder.CreateEmpty().BuildItem();
            Assert.Equal(new[] { 200.0, 100.0 }, new[] { item.GetHeight(), item.GetWidth() });
        }
    }
}
