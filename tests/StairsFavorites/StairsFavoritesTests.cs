using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using AppBootstrap;
using FavoriteContracts;
using L;
using SteelPlugin.Tests.Start;
using WELBETOR.RalreRio.Favorites.Domain;
using WELBETOR.RalreRio.Stairs.Favorites;
using WELBETOR.RalreRio.Stairs.Favorites.Archive;
using Xunit;

namespace SteelPlugin.Tests.StairsFavorites
{
    /// <summary>
    /// The straight-stairs presets in the favourites store, as the started plug-in's container serves them: saved from
    /// 009's stairs model and read back into it, and older presets migrated by the steps 009's module registers with
    /// 027's synchronizer.
    /// </summary>
    [Collection("AppPaths")]
    public class StairsFavoritesTests : IClassFixture<StartedPlugin>, IDisposable
    {
        // The store names the migration steps match (the straight-stairs presets' store and the older last-used one).
        private const string Store = "Text191";
        private const string OldStore = "GarnebexStepsPlugin.TemporaryFavorites.StandardFavorites.TemporaryFavoritesStairsLastUsedFavoriteWriter";

        private readonly StartedPlugin started;

        public StairsFavoritesTests(StartedPlugin started)
        {
            this.started = started;
            Dispose();
        }

        public void Dispose()
        {
            foreach (var name in new[] { Store, OldStore })
                if (Directory.Exists(Path.Combine(A.AppPaths.I, name)))
                    Directory.Delete(Path.Combine(A.AppPaths.I, name), true);
        }

        private FavoriteCollection Model()
        {
            global::SteelPlugin.Tests.Stairs.StraightStairsBuildTests.WriteStairCatalogue();
            return new FavoriteCollection(started.Container.Resolve<D.ModelContext>(), started.Container.Resolve<A.EventBus>());
        }

        [Fact]
        public void APresetSavedFromTheModelIsReadBackIntoIt()
        {
            var model = Model();
            model.StairCases.First().SetStairsHeightAndSteps(2700, 15);
            model.IsLeftEnabled = false;
            var payload = new StraightStairsFavoriteItemPayload();
            payload.UpdateFrom(model);
            string store = "t" + Guid.NewGuid().ToString("N");
            var repository = FavoriteRepositoryFactory.CreateRepository<StraightStairsFavoriteItemPayload>(started.Container, store);
            repository.GetAll();
            repository.Add(new FavoriteItem<StraightStairsFavoriteItemPayload>("tall", payload));

            var saved = FavoriteRepositoryFactory.CreateRepository<StraightStairsFavoriteItemPayload>(started.Container, store).GetAll().Single(x => x.Name == "tall");
            Directory.Delete(Path.Combine(A.AppPaths.I, store), true);
            var restored = Model();
            restored.Load(saved.Clone().Payload);

            // one flight comes back (the saved list replaces the default one), with its height and steps
            var flight = Assert.Single(restored.N());
            Assert.Equal(2700, flight.StairsHeight().Value);
            Assert.Equal(15, flight.StepsNumber().Value);
            Assert.False(restored.IsLeftEnabled);
        }

        [Fact]
        public void OlderPresetsAreMigratedToTheCurrentPayload()
        {
            // a flat version-2 preset and a standard one in the presets' store; the synchronizer of the container runs
            // 009's steps V2 -> V3 -> current on it once
            var old = FavoriteRepositoryFactory.CreateRepository<StraightStairsFavoriteItemPayloadV2>(started.Container, Store);
            old.GetAll();
            old.Add(new FavoriteItem<StraightStairsFavoriteItemPayloadV2>("mine", new StraightStairsFavoriteItemPayloadV2 { StairsHeight = 2500, StepsNumber = 14, InsertTopPlatform = true }));

            Assert.True(started.Container.Resolve<IFavoriteMatcher>().Accepts(new SyncRequest(Store)));
            Assert.False(started.Container.Resolve<IFavoriteMatcher>().Accepts(new SyncRequest(Store)));

            var migrated = FavoriteRepositoryFactory.CreateRepository<StraightStairsFavoriteItemPayload>(started.Container, Store).GetAll().Single(x => x.Name == "mine");
            Assert.Equal("mine", migrated.Name);
            var flight = Assert.Single(migrated.Payload.StairsCases);
            Assert.Equal(2500, flight.StairsHeight);
            Assert.Equal(14, flight.StepsNumber);
            Assert.True(migrated.Payload.Platforms.First().Insert);
        }

        [Fact]
        public void AVersionOnePresetOfTheLastUsedStoreIsMigrated_AndAStepWithoutADescriptorIsRefused()
        {
            var old = FavoriteRepositoryFactory.CreateRepository<StraightStairsFavoriteItemPayloadV1>(started.Container, OldStore);
            old.GetAll();
            old.Add(new FavoriteItem<StraightStairsFavoriteItemPayloadV1>("last", new StraightStairsFavoriteItemPayloadV1 { StairsHeight = 1800, LeftBeamMaterial = "S355" }));

            Assert.True(started.Container.Resolve<IFavoriteMatcher>().Accepts(new SyncRequest(OldStore)));

            var migrated = FavoriteRepositoryFactory.CreateRepository<StraightStairsFavoriteItemPayloadV2>(started.Container, OldStore).GetAll().Single(x => !x.IsStandard);
            Assert.Equal(1800, migrated.Payload.StairsHeight);
            Assert.Equal("S355", migrated.Payload.LeftBeamMaterial);

            // the step asked whether it applies to no store refuses, as its code checks
            var step = started.Container.ResolveAll<IFavoriteDescriptor>().Single(d => d.ItemType == typeof(StraightStairsFavoriteItemPayloadV1));
            Assert.Throws<ArgumentNullException>(() => step.Matches(null));
        }

        // The flights' list of the straight-stairs preset (rows: summary, first, last): the summary row stands for all
        // entries (-1), fresh and when picked together with the first row, which it then replaces; the first row alone
        // is entry 0.
        [Fact]
        public void TheSummaryRowReadsAsAllEntries_AndTheFirstRowAsEntryZero()
        {
            var type = typeof(App.Commands.MainPlugin).Assembly.GetType("App.Bindings.SelectionListPanel");
            var panel = Activator.CreateInstance(type, new object[] { null });
            var list = (TFlex.Dialogs.SimpleListControl)((TFlex.Dialogs.GridControl)type.GetProperty("Grid").GetValue(panel)).GetControl(0, 0);
            IReadOnlyList<int> Selected() => (IReadOnlyList<int>)type.GetProperty("SelectedRows").GetValue(panel);

            Assert.Equal(new[] { -1 }, Selected());
            list.RaiseSelectionChanged(0, 1);
            Assert.Equal(new[] { -1 }, Selected());
            Assert.Equal(new[] { 0 }, list.SelectedRows);
            list.RaiseSelectionChanged(1);
            Assert.Equal(new[] { 0 }, Selected());
        }

        // The landing tab with all segments selected (its fresh selection state): an edit of the parameters page gives
        // every segment the first one's values before the refresh goes out on the bus.
        [Fact]
        public void AnEditWithAllSegmentsSelectedIsCopiedBeforeTheRefreshIsSent()
        {
            global::SteelPlugin.Tests.Stairs.StraightStairsBuildTests.WriteStairCatalogue();
            var bus = new A.EventBus();
            var model = new FavoriteCollection(started.Container.Resolve<D.ModelContext>(), bus);
            model.ConstructionHeight = new TFlex.Model.Parameter(2);
            model.Entries.First().SetStairsHeightAndSteps(2700, 15);
            var plugin = typeof(App.Commands.MainPlugin).Assembly;
            var type = plugin.GetType("StairsFavorites.StairsLandingPanel");
            var panel = FormatterServices.GetUninitializedObject(type);
            void Set(string name, object value) => type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(panel, value);
            Set("favorites", model);
            Set("eventBus", bus);
            Set("selectionState", Activator.CreateInstance(plugin.GetType("App.Bindings.SelectionState"), true));
            var heightsSeen = new List<double>();
            bus.Subscribe((sender, e) => heightsSeen.Add(model.Entries.Last().StairsHeight().Value));

            type.GetMethod("OnParametersPageChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { null, EventArgs.Empty });

            Assert.Equal(new[] { 2700.0, 2700.0 }, heightsSeen);
        }
    }
}
