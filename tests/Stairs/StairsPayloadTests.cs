using System.Linq;
using A;
using D;
using Newtonsoft.Json;
using Stairs.Favorites;
using WELBETOR.RalreRio.Stairs.Favorites;
using WELBETOR.RalreRio.Stairs.Favorites.Archive;
using Xunit;

namespace SteelPlugin.Tests.Stairs
{
    /// <summary>
    /// 057's straight-stairs favourite payloads: one saved in the flat format of version 3 is read back, migrated to the
    /// current payload and applied to a staircase model; the current payload round-trips a model.
    /// </summary>
    public class StairsPayloadTests
    {
        /// <summary>
        /// Each call builds a separate model with a new context and notifier, so restored stairs
        /// are built apart from the saved ones.
        /// </summary>
        private static StraightStairs NewStairs() => new StraightStairs(new ModelContext(null, null), new ChangeNotifier());

        [Fact]
        public void FlatVersion3Payload_MigratesToOneFlightOfItsHeightAndSteps()
        {
            // The version 3 payload goes through JSON and back so it is read as a stored favourite
            // would be. StairsCases is null, so the height and step count exist only in the flat
            // fields.
            var saved = JsonConvert.SerializeObject(new StraightStairsFavoriteItemPayloadV3 { StairsHeight = 2800, StepsNumber = 16, StairsCases = null });
            var archive = JsonConvert.DeserializeObject<StraightStairsFavoriteItemPayloadV3>(saved);

            var current = new StraightStairsFavoriteItemPayload();
            current.ReadFromArchive(archive);
            var stairs = NewStairs();
            stairs.ApplyPayload(current);

            // Migration must turn the flat height and step count into exactly one flight carrying
            // that height of 2800.
            StaircaseFlightFavoriteItemPayload flight = Assert.Single(current.StairsCases);
            Assert.Equal(2800, flight.StairsHeight);
            Assert.Equal(2800, stairs.StairCases.First().StairsHeight().Value);
            Assert.Equal(16, stairs.StairCases.First().StepsNumber().Value);
        }

        [Fact]
        public void CurrentPayload_RoundTripsTheModelsFlights()
        {
            var stairs = NewStairs();
            // Height and steps are set together on the first flight, and the round trip must keep
            // both 3300 and 19.
            stairs.StairCases.First().SetStairsHeightAndSteps(3300, 19);
            var payload = new StraightStairsFavoriteItemPayload();
            payload.ReadFromVariables(stairs);

            var restored = NewStairs();
            restored.ApplyPayload(payload);

            Assert.Equal(3300, restored.StairCases.First().StairsHeight().Value);
            Assert.Equal(19, restored.StairCases.First().StepsNumber().Value);
        }

        [Fact]
        public void CurrentPayload_RoundTripsThePlatformGratingsMainRodThickness()
        {
            var stairs = NewStairs();
            // Only the rod thickness is changed. The spacing must come back as 38.1, so restoring
            // one grating field leaves the other alone.
            stairs.GridVariables.MainRodThickness = new TFlex.Model.Parameter(4);
            var payload = new StraightStairsFavoriteItemPayload();
            payload.ReadFromVariables(stairs);

            var restored = NewStairs();
            restored.ApplyPayload(payload);

            // the main rods 4 thick, their spacing left at 38.1
            Assert.Equal(4, restored.GridVariables.MainRodThickness.Value);
            Assert.Equal(38.1, restored.GridVariables.MainRodDistance.Value);
        }

        [Fact]
        public void CurrentPayload_RoundTripsEachIntermediatePlatform()
        {
            var stairs = NewStairs();
            // three flights: two intermediate platforms between them
            stairs.ConstructionHeight = new TFlex.Model.Parameter(3);
            // Intermediate platforms are those on tier Tertiary. Giving each a different length
            // checks that they are restored in order, each with its own value.
            var intermediate = stairs.Platforms.Where(p => p.Insert == App.Utilities.Tier.Tertiary).ToList();
            intermediate[0].Length = new TFlex.Model.Parameter(1200);
            intermediate[1].Length = new TFlex.Model.Parameter(1800);
            var payload = new StraightStairsFavoriteItemPayload();
            payload.ReadFromVariables(stairs);

            var restored = NewStairs();
            restored.ApplyPayload(payload);

            Assert.Equal(new[] { 1200.0, 1800.0 }, restored.Platforms.Where(p => p.Insert == App.Utilities.Tier.Tertiary).Select(p => p.Length.Value));
        }
    }
}
