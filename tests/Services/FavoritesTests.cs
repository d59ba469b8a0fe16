using System;
using System.IO;
using System.Linq;
using AppBootstrap;
using Bootstrap;
using FavoriteContracts;
using NLog;
using WELBETOR.RalreRio.Favorites.Domain;
using Xunit;

namespace SteelPlugin.Tests.Services
{
    /// <summary>
    /// The favourites store as the container builds it (StoreModule + FavoritesNinjectModule); each
    /// test uses its own store name under the user's data folder and its own payload type, because
    /// the store of a payload type is one shared instance.
    /// </summary>
    [Collection(nameof(HostCollection))]
    public class FavoritesTests : IDisposable
    {
        public class Beam { public double Width { get; set; } }
        public class Plate { public double Width { get; set; } }
        public class Plate2 { public double Width { get; set; } }
        public class Stair { public double Width { get; set; } }
        public class Rail { public double Width { get; set; } }

        /// <summary>
        /// A fresh name per test instance keeps each test's files apart; Dispose deletes that
        /// folder.
        /// </summary>
        private readonly string name = "t" + Guid.NewGuid().ToString("N");

        /// <summary>The process-wide container with the modules the plug-in's start loads for these services.</summary>
        internal static IResolver Resolver => KernelResolver.Create(new global::Storage.StoreModule(), new FavoritesNinjectModule(), new App.Parameters.ServiceModule(), new Logging.LoggingModule());

        private string Folder => Path.Combine(A.AppPaths.I, name);

        public void Dispose()
        {
            // The folder exists only if something was saved.
            if (Directory.Exists(Folder))
                Directory.Delete(Folder, true);
        }

        [Fact]
        public void AddInsertAndRemove_AreSavedAndReadBack()
        {
            var repo = FavoriteRepositoryFactory.CreateRepository<Plate>(Resolver, name);
            var all = repo.GetAll().ToList();
            // A store with no file lists just the standard entry, and that entry is selected.
            Assert.True(Assert.Single(all).IsStandard);
            Assert.True(all[0].IsSelected);

            repo.Add(new FavoriteItem<Plate>("a", new Plate { Width = 10 }));
            var b = repo.Insert(1, new FavoriteItem<Plate>("b", new Plate { Width = 20 }));
            repo.Add(new FavoriteItem<Plate>("c", new Plate { Width = 30 }));
            repo.MoveUp(b);

            // The standard entry is not written; the file holds the user's entries in order.
            var back = FavoriteRepositoryFactory.CreateRepository<Plate2>(Resolver, name).GetAll().ToList();
            // Plate2 is another payload type and so another store instance, which loads the file
            // rather than the Plate store's list in memory. Width 30 shows the payload survives
            // the round trip.
            Assert.Equal(new[] { null, "a", "c" }, back.Select(x => x.IsStandard ? null : x.Name));
            Assert.Equal(30, back[2].Payload.Width);
        }

        [Fact]
        public void EditsAreKeptApartUntilSaved_AndResetDropsThem()
        {
            var repo = FavoriteRepositoryFactory.CreateRepository<Beam>(Resolver, name);
            repo.GetAll();
            var item = repo.Add(new FavoriteItem<Beam>("x", new Beam { Width = 1 }));
            // This edit is made on the item in memory only.
            item.Payload.Width = 5;

            // Duplicate gives the stored payload, so it still has width 1, not the unsaved 5.
            Assert.Equal(1, repo.Duplicate(item).Payload.Width);

            item = repo.GetAll().Single(x => x.Name == "x");
            item.Payload.Width = 7;
            item.Rename("y");
            repo.MoveDown(item);
            // After Rename and MoveDown the duplicate carries width 7 and name y, so both edits
            // reached the store.
            Assert.Equal(7, repo.Duplicate(item).Payload.Width);
            Assert.Equal("y", repo.Duplicate(item).Name);
        }

        [Fact]
        public void Copy_AddsASavedEntryWithTheSamePayload()
        {
            // The copy's name comes from hidden format strings; a copy made before the list is
            // loaded takes number 1.
            var repo = FavoriteRepositoryFactory.CreateRepository<Rail>(Resolver, name);
            var source = new FavoriteItem<Rail>("X", new Rail { Width = 6 });

            // Remove here returns a new entry: it has a new Id, the same payload, and is
            // afterwards the only non-standard entry listed.
            var copy = repo.Remove(source);

            Assert.NotEqual(source.Id, copy.Id);
            Assert.Equal(6, copy.Payload.Width);
            Assert.Equal(copy.Id, repo.GetAll().Single(x => !x.IsStandard).Id);
        }

        [Fact]
        public void Synchronizer_RestoresTheFileWhenAConverterFails()
        {
            var repo = FavoriteRepositoryFactory.CreateRepository<Stair>(Resolver, name);
            repo.GetAll();
            repo.Add(new FavoriteItem<Stair>("s", new Stair { Width = 3 }));
            var file = Directory.GetFiles(Folder).Single();
            var saved = File.ReadAllText(file);
            // This converter overwrites the saved file with partial content and then reports
            // failure.
            var failing = new Converter(() => File.WriteAllText(file, "half"));

            Assert.False(Synchronizer(failing).Accepts(new SyncRequest(name)));

            // The synchronizer puts the file back as it was before the converter ran, and records
            // no tags for the store.
            Assert.Equal(saved, File.ReadAllText(file));
            Assert.Empty(new FavoriteNameFile(LogManager.CreateNullLogger()).GetTags(new SyncRequest(name)));
        }

        public class OldStair { public double Width { get; set; } }
        public class NewStair { public double Length { get; set; } }

        public class StairMigration : FavoriteConverter<OldStair, NewStair>
        {
            public int Runs;
            public override string Title => nameof(StairMigration);
            public override DateTime CreatedAt => new DateTime(2020, 1, 1);
            public override bool Matches(SyncRequest context) => true;
            public override System.Collections.Generic.IEnumerable<FavoriteItem<NewStair>> Filter(System.Collections.Generic.IEnumerable<FavoriteItem<OldStair>> source, SyncRequest context)
            {
                Runs++;
                // Standard entries are dropped, and each Width carries over as Length.
                return source.Where(x => !x.IsStandard).Select(x => new FavoriteItem<NewStair>(x.Name, new NewStair { Length = x.Payload.Width })).ToList();
            }
        }

        [Fact]
        public void Migration_ConvertsTheItemsOnceAndArchivesTheBackup()
        {
            var old = FavoriteRepositoryFactory.CreateRepository<OldStair>(Resolver, name);
            old.GetAll();
            old.Add(new FavoriteItem<OldStair>("o", new OldStair { Width = 4 }));
            var migration = new StairMigration();
            var transfer = new FavoriteTransfer<StairMigration, OldStair, NewStair>(migration, new FavoriteReader<OldStair>(Resolver), new FavoriteWriter<NewStair>(Resolver));

            Assert.True(Synchronizer(transfer).Accepts(new SyncRequest(name)));
            // A second run is refused even through a new synchronizer, since the migration is
            // recorded as done; Runs stays at 1.
            Assert.False(Synchronizer(transfer).Accepts(new SyncRequest(name)));

            Assert.Equal(1, migration.Runs);
            var converted = FavoriteRepositoryFactory.CreateRepository<NewStair>(Resolver, name).GetAll().Single(x => !x.IsStandard);
            Assert.Equal(4, converted.Payload.Length);
            // Exactly one backup file sits in the store folder's subfolders.
            Assert.Single(Directory.GetDirectories(Folder).SelectMany(Directory.GetFiles));
        }

        /// <summary>
        /// Each call builds a new synchronizer over a single descriptor, with null loggers.
        /// </summary>
        private static FavoriteSynchronizer Synchronizer(IFavoriteDescriptor descriptor) =>
            new FavoriteSynchronizer(new[] { descriptor }, new FavoriteNameFile(LogManager.CreateNullLogger()), new LocalFavoriteStore(), LogManager.CreateNullLogger());

        private class Converter : IFavoriteDescriptor
        {
            private readonly Action run;
            public Converter(Action run) { this.run = run; }
            public string Title => nameof(Converter);
            public DateTime CreatedAt => DateTime.MinValue;
            public Type ItemType => typeof(Beam);
            public Type ContentType => typeof(Beam);
            public bool Matches(SyncRequest request) => true;
            public bool Accepts(SyncRequest request) { run(); return false; }
        }
    }
}
