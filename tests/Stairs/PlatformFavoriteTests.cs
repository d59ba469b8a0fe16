using App.Utilities;
using Stairs.Favorites;
using TFlex.Model;
using WELBETOR.RalreRio.Stairs.Favorites;
using Xunit;

namespace SteelPlugin.Tests.Stairs
{
    /// <summary>
    /// Each field set on the platform must come back from its favourite payload into a new settings
    /// object, not from the one that was saved.
    /// </summary>
    public class PlatformFavoriteTests
    {
        [Fact]
        public void PlatformSavedAsFavoriteLoadsBackWithItsTierAndMirroring()
        {
            var settings = new StairPlatformSettings
            {
                Shape = ProfileShape.LForm,
                Insert = Tier.Primary,
                IsMirrored = true,
                RotationDirection = Side.Right,
                Length = new Parameter(1500),
                Width = new Parameter(900),
                Depth = new Parameter(300),
                Material = "S235",
            };
            var payload = new StaircasePlatformFavoriteItemPayload();
            payload.ReadFromVariables(settings);

            var restored = new StairPlatformSettings();
            restored.LoadFromPayload(payload);

            Assert.Equal(Tier.Primary, restored.Insert);
            Assert.True(restored.IsMirrored);
            Assert.Equal(ProfileShape.LForm, restored.Shape);
            Assert.Equal(Side.Right, restored.RotationDirection);
            // The three dimensions are compared as one ordered array, so a swap of length, width
            // and depth also fails.
            Assert.Equal(new[] { 1500.0, 900.0, 300.0 }, new[] { restored.Length.Value, restored.Width.Value, restored.Depth.Value });
            Assert.Equal("S235", restored.Material);
        }
    }
}
