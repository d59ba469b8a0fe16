using AppBootstrap;
using BendedMetalFavorites;
using G;
using j;
using Newtonsoft.Json;
using SteelPlugin.Tests.Start;
using WELBETOR.RalreRio.Plugins.Beams.Bended.Controls.Favorites;
using Xunit;

namespace SteelPlugin.Tests.BendedMetalFavorites
{
    [Collection("AppPaths")]
    public class BendedBeamPresetTests : IClassFixture<StartedPlugin>
    {
        private readonly StartedPlugin started;

        public BendedBeamPresetTests(StartedPlugin started) => this.started = started;

        [Fact]
        public void BentBeamPresetLoadedWithItsCatalogueProfileIsSavedBackUnchanged()
        {
            var catalogue = started.Container.Resolve<Profiles.IRecordRepository>();
            // The profile is fetched through the container's catalogue, so Assert.Same can show
            // that the loader resolves that very instance.
            var profile = catalogue.FindFirst(p => p.Guid == started.Profiles[1].Guid);
            var saved = new BendedMetalFavoriteItemPayload
            {
                InsertType = InsertMethod.OnePoint, RadiusMode = InsertTypeKind.Outer, UseMinRadius = true,
                OpenAngle = new ModelParameter(45d), ProfileRotation = new ModelParameter(30d),
                BeamProfileGuid = profile.Guid, Material = "steel",
            };

            // the placement's loader takes the preset onto its beam, whose profile comes from the program's catalogue,
            // and the preset is saved back from the loader
            var loader = new BendFavoriteLoader(catalogue) { CurrentModel = new BendModel() };
            loader.LoadFavorite(saved);
            // An empty payload, so every value in it comes from the loader.
            var read = new BendedMetalFavoriteItemPayload();
            read.Update(loader);

            Assert.Same(profile, loader.CurrentModel.Profile);
            // Comparing the JSON covers every serialised property, so the round trip must keep
            // each field, enums and parameters included.
            Assert.Equal(JsonConvert.SerializeObject(saved), JsonConvert.SerializeObject(read));
        }
    }
}
