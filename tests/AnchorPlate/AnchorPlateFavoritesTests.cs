using System;
using System.IO;
using System.Linq;
using AnchorPlate;
using AppBootstrap;
using SteelPlugin.Tests.Services;
using TFlex.Model;
using WELBETOR.RalreRio.Favorites.Domain;
using WELBETOR.RalreRio.Plugins.AnchorPlates.Controls.Favorites;
using Xunit;

namespace SteelPlugin.Tests.AnchorPlate
{
    /// <summary>
    /// The anchor-plate preset: a plate's settings copied into the favourite (Update), saved in the favourites store,
    /// read back and applied onto another plate (ApplyAnchorPlateFavorite), with its hole pattern and hole machining.
    /// </summary>
    [Collection(nameof(HostCollection))]
    public class AnchorPlateFavoritesTests : IDisposable
    {
        /// <summary>
        /// A new name per test instance gives each test its own favourites store, and Dispose
        /// deletes exactly that folder.
        /// </summary>
        private readonly string name = "t" + Guid.NewGuid().ToString("N");

        /// <summary>
        /// xUnit builds one instance per test, so this removes only the store written by the test
        /// that just ran. The delete is recursive because the store's folder holds files.
        /// </summary>
        public void Dispose()
        {
            string folder = Path.Combine(A.AppPaths.I, name);
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        [Fact]
        public void PresetSavedFromAPlate_IsReadBackAndAppliedOntoAnotherPlate()
        {
            var plate = new AnchorPlateData();
            plate.GetHeight().Value = 95;
            plate.GetWidth1().Value = 140;
            plate.GetWidth2().Value = 160;
            plate.GetMaterialstaerke().Value = 20;
            plate.SetMaterial("S355");
            plate.SetMiddleholeType(FourthChoiceKind.Second);
            plate.SetInsertSecondAnchorplate(SecondaryCheckState.Checked);
            plate.GetHolepatternVars().SetHoleLayout(PrimaryModeKind.Custom);
            // Clearing first means the plate carries only the three distances added next, so the
            // assert can expect exactly 40, 60, 80.
            plate.GetHolepatternVars().GetDistancesH().Clear();
            plate.GetHolepatternVars().GetDistancesH().AddRange(new[] { new Parameter(40), new Parameter(60), new Parameter(80) });
            plate.GetHolepatternVars().GetCountHolesH().Value = 4;
            plate.GetHolepatternVars().GetHoleVars().GetDiameter().Value = 22;
            plate.GetHolepatternVars().GetHoleVars().SetLonghole(CategoryKindValue.Rotatable);

            var payload = new AnchorPlateFavoriteItemPayload();
            payload.Update(plate);
            FavoriteRepositoryFactory.CreateRepository<AnchorPlateFavoriteItemPayload>(FavoritesTests.Resolver, name)
                .Add(new FavoriteItem<AnchorPlateFavoriteItemPayload>("p", payload));

            // A second repository reads the preset back, so the check goes through the store and
            // not through the instance that added it.
            var saved = FavoriteRepositoryFactory.CreateRepository<AnchorPlateFavoriteItemPayload>(FavoritesTests.Resolver, name)
                .GetAll().Single(x => x.Name == "p").Payload;
            // A fresh plate, so every asserted value has to come from the preset.
            var other = new AnchorPlateData();
            other.ApplyAnchorPlateFavorite(saved);

            Assert.Equal(95, other.GetHeight().Value);
            Assert.Equal(140, other.GetWidth1().Value);
            Assert.Equal(160, other.GetWidth2().Value);
            Assert.Equal(20, other.GetMaterialstaerke().Value);
            Assert.Equal("S355", other.GetMaterial());
            Assert.Equal(FourthChoiceKind.Second, other.GetMiddleholeType());
            Assert.Equal(SecondaryCheckState.Checked, other.GetInsertSecondAnchorplate());
            HolePatternModel pattern = other.GetHolepatternVars();
            Assert.Equal(PrimaryModeKind.Custom, pattern.GetHoleLayout());
            // The saved distances replace the plate's seven defaults; they are not added after them.
            Assert.Equal(new double[] { 40, 60, 80 }, pattern.GetDistancesH().Select(x => x.Value));
            Assert.Equal(4, pattern.GetCountHolesH().Value);
            Assert.Equal(22, pattern.GetHoleVars().GetDiameter().Value);
            Assert.Equal(CategoryKindValue.Rotatable, pattern.GetHoleVars().GetLonghole());
        }

        [Fact]
        public void APresetWithoutHolePatternOrHoleMachining_KeepsThePlatesOwn()
        {
            var plate = new AnchorPlateData();
            plate.GetHolepatternVars().GetCountHolesV().Value = 5;
            plate.GetHolepatternVars().GetHoleVars().GetChamferT().Value = 7;
            // With no hole pattern in the preset, applying it still takes the height (70) but
            // leaves the plate's vertical hole count at 5.
            var payload = new AnchorPlateFavoriteItemPayload { HolepatternVars = null };
            payload.Height.Value = 70;

            plate.ApplyAnchorPlateFavorite(payload);
            Assert.Equal(70, plate.GetHeight().Value);
            Assert.Equal(5, plate.GetHolepatternVars().GetCountHolesV().Value);

            // The same rule one level down: a hole-pattern preset without HoleVars sets the count
            // to 2 and keeps the chamfer at 7.
            var pattern = new HolePatternFavoriteItemPayload { HoleVars = null };
            pattern.CountHolesV.Value = 2;
            plate.GetHolepatternVars().ApplyHolePatternFavorite(pattern);
            Assert.Equal(2, plate.GetHolepatternVars().GetCountHolesV().Value);
            Assert.Equal(7, plate.GetHolepatternVars().GetHoleVars().GetChamferT().Value);
        }
    }
}
