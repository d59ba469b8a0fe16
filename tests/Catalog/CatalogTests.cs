using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using A;
using Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using Ninject;
using Ninject.Modules;
using NLog;
using Profiles;
using Status;
using Xunit;

namespace SteelPlugin.Tests.Catalog
{
    /// <summary>
    /// The catalogues as the container builds them (026's store module with each part's module), on files the
    /// tests write into a temp folder. AppPaths is static, so all of them share one folder and run in this class.
    /// </summary>
    [Collection("AppPaths")]
    public class CatalogTests : IDisposable
    {
        /// <summary>
        /// One random root per run. It is static because the static constructor needs it.
        /// </summary>
        private static readonly string Root = Path.Combine(Path.GetTempPath(), "catalog-tests-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// This runs once, before the class is first used, so every path points into Root before
        /// any repository is built. The paths are process-wide and stay set after Dispose removes
        /// Root.
        /// </summary>
        static CatalogTests()
        {
            AppPaths.b = Path.Combine(Root, "user");
            AppPaths.C = Path.Combine(AppPaths.b, "profiles.json");
            AppPaths.E = Path.Combine(AppPaths.b, "profiles.bson");
            AppPaths.d = Path.Combine(Root, "install", "profiles.bson");
            AppPaths.e = Path.Combine(Root, "install", "stairs.bson");
            AppPaths.J = Path.Combine(Root, "install", "angles.bson");
            AppPaths.j = Path.Combine(Root, "install", "rods.bson");
            AppPaths.K = Path.Combine(Root, "install", "shear.bson");
            AppPaths.i = Path.Combine(Root, "install", "plates.bson");
        }

        /// <summary>
        /// Runs after every test and deletes the whole root, so each test writes its files again.
        /// </summary>
        public void Dispose()
        {
            if (Directory.Exists(Root))
                Directory.Delete(Root, true);
        }

        /// <summary>
        /// The profile and connection kernels get a logger that discards its messages.
        /// </summary>
        private class LoggerModule : NinjectModule
        {
            public override void Load() => Bind<ILogger>().ToMethod(_ => LogManager.CreateNullLogger());
        }

        /// <summary>
        /// Calls the static, argument-less GetText method numbered n on Text.StringTable in the
        /// profile module's assembly, by reflection.
        /// </summary>
        private static string Hidden(int n) =>
            (string)typeof(ProfileBindingModule).Assembly.GetType("Text.StringTable").GetMethod("GetText" + n).Invoke(null, null);

        private static SteelSection Profile(int id, string abbreviation, string name, StatusCode type, string path, double height = 100, double width = 50)
        {
            return new SteelSection(id, Guid.NewGuid(), path)
            {
                Description = new SectionDescription(abbreviation, name, "GOST", type),
                Dimensions = new SectionDimensions(height, width, 5, 7, 0, 0, 0, 0, 0),
            };
        }

        /// <summary>
        /// Uses the store's own serializer to write BSON, so the file has the form the store reads.
        /// </summary>
        private static void WriteBson(string path, object items)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var stream = File.Create(path))
            using (var writer = new BsonDataWriter(stream))
                new Storage.StoreJsonSerializer().Serialize(writer, items);
        }

        /// <summary>Writes the built-in catalogue and the user's file, and clears the user's folder of the rest.</summary>
        private static void WriteProfiles(params SteelSection[] user)
        {
            // Deleting first stops files from an earlier test, such as the migration log, from
            // carrying over.
            if (Directory.Exists(AppPaths.b))
                Directory.Delete(AppPaths.b, true);
            Directory.CreateDirectory(AppPaths.b);
            // The two built-in profiles have ids 0 and 1, so user profiles in these tests start at
            // id 2.
            WriteBson(AppPaths.d, new[] { Profile(0, "IPE", "IPE 100", StatusCode.Code1, "ipe.grb"), Profile(1, "HEA", "HEA 200", StatusCode.Code2, "hea.grb") });
            // An empty call still writes a user file, holding "[]".
            File.WriteAllText(AppPaths.C, JsonConvert.SerializeObject(user));
        }

        /// <summary>
        /// A new kernel per call, so each repository reads the files afresh. Tests call this again
        /// to see what a reload finds.
        /// </summary>
        private static IRecordRepository Repository() =>
            new StandardKernel(new LoggerModule(), new Storage.StoreModule(), new ProfileBindingModule()).Get<IRecordRepository>();

        private static SteelSection[] UserFile() =>
            new Storage.StoreJsonSerializer().Deserialize<SteelSection[]>(new JsonTextReader(new StringReader(File.ReadAllText(AppPaths.C))));

        [Fact]
        public void ProfileCatalogueLoadsBuiltInBsonThenUserJson()
        {
            WriteProfiles(Profile(2, "U", "My channel", StatusCode.FromFile, "my.grb"));

            var all = Repository().Find().ToArray();

            // Built-in profiles come first, then the user's, each in file order.
            Assert.Equal(new[] { "IPE 100", "HEA 200", "My channel" }, all.Select(p => p.Description.Name));
            Assert.Equal("my.grb", all[2].FilePath);
            Assert.Equal(100, all[2].Dimensions.Height);
        }

        [Fact]
        public void OnlyTheBuiltInCatalogueIsRequired()
        {
            WriteProfiles();
            // Without the user file, the two built-in profiles still load. Without the built-in
            // file, building the repository throws.
            File.Delete(AppPaths.C);
            Assert.Equal(2, Repository().Find().Count());

            File.Delete(AppPaths.d);
            Assert.Throws<FileNotFoundException>(() => Repository());
        }

        [Fact]
        public void RepositoryFindsAndSearches()
        {
            WriteProfiles(Profile(2, "IPE", "IPE custom", StatusCode.FromFile, "my.grb"));
            var repository = Repository();

            // "ip" matches both IPE names. With the last argument true, only the user's profile is
            // returned.
            Assert.Equal(new[] { "IPE 100", "IPE custom" }, repository.Search("ip").Select(p => p.Description.Name));
            Assert.Equal("IPE custom", repository.Search("ipe", null, null, null, true).Single().Description.Name);
            // The abbreviation must match as well: the same name with "IPE" gives null.
            Assert.Equal("HEA 200", repository.FindFirstMatch("HEA 200", "HEA", "other").Description.Name);
            Assert.Null(repository.FindFirstMatch("HEA 200", "IPE", "other"));
            // 2 built-in profiles plus 1 user profile make 3.
            Assert.Equal(3, repository.GetCount());
            Assert.Equal("my.grb", repository.Describe(StatusCode.FromFile));
        }

        [Fact]
        public void AddUpdateRemoveSaveOnlyUserProfilesAndTheNextLoadHasThem()
        {
            WriteProfiles();
            var repository = Repository();

            var added = Profile(5, "L", "My angle", StatusCode.FromFile, "angle.grb");
            repository.Add(added);
            // Add writes the user file at once, and only user profiles go into it.
            Assert.Equal(new[] { "My angle" }, UserFile().Select(p => p.Description.Name));

            added.Description.Name = "My angle 2";
            repository.Update(added);
            // A freshly built repository sees the new name, so Update saved it.
            Assert.Equal("My angle 2", Repository().Find(p => p.Description.Type == StatusCode.FromFile).Single().Description.Name);

            repository.Remove(added);
            Assert.Empty(UserFile());
            Assert.Equal(2, Repository().Find().Count());
        }

        [Fact]
        public void MigrationSwapsOnceAndTheLogKeepsIt()
        {
            // Both profiles are 100 by 40, and only the first one's path carries the string
            // Hidden(44).
            WriteProfiles(Profile(2, "C", "My C", StatusCode.FromFile, "x" + Hidden(44) + ".grb", height: 100, width: 40),
                          Profile(3, "C", "Other", StatusCode.FromFile, "other.grb", height: 100, width: 40));

            var first = Repository().Find(p => p.Id >= 2).ToArray();
            // The first load swaps height and width of the first profile only: 40 for it, 100 for
            // the other.
            Assert.Equal(new[] { 40.0, 100.0 }, first.Select(p => p.Dimensions.Height));
            // The first load also writes that entry into a log file in the user's folder.
            Assert.Contains(Hidden(43), File.ReadAllLines(Path.Combine(AppPaths.b, Hidden(31))));

            // A second load does not swap again: height 40 and width 100 stay.
            var second = Repository().Find(p => p.Id == 2).Single();
            Assert.Equal(40, second.Dimensions.Height);
            Assert.Equal(100, second.Dimensions.Width);
        }

        [Fact]
        public void ConnectionCatalogueReadsBson()
        {
            var rod = Guid.NewGuid();
            // H1 is read as UpperLegHeight and Bp as FlangeWidth. The second angle connection has
            // no rod and 3 bolts, so the filter leaves only A1.
            WriteBson(AppPaths.J, new object[] { new { MetalRodProfileId = rod, Code = "A1", VerticalBoltCount = 2, H1 = 60.0 }, new { Code = "A2", VerticalBoltCount = 3 } });
            WriteBson(AppPaths.j, new object[] { new { Id = rod, Type = "L", Bp = 50.0 } });
            WriteBson(AppPaths.K, new object[] { new { Code = "S1", W = new[] { 80.0, 90.0 } } });
            // An empty plate file gives no connection plates.
            WriteBson(AppPaths.i, new object[0]);

            var connections = new StandardKernel(new LoggerModule(), new Storage.StoreModule(), new Bindings.BindingModule()).Get<IConnectionRepository>();

            var angle = connections.GetAngleConnections((AngleConnection a) => a.VerticalBoltCount == 2).Single();
            Assert.Equal("A1", angle.Code);
            Assert.Equal(rod, angle.MetalRodProfileId);
            Assert.Equal(60, angle.UpperLegHeight);
            Assert.Equal(50, connections.GetAngleConnections((MetalRodProfile p) => p.Id == rod).Single().FlangeWidth);
            Assert.Equal(new[] { 80.0, 90.0 }, connections.GetAngleConnections((ShearPlate s) => true).Single().Widths);
            Assert.Empty(connections.GetAngleConnections((ConnectionPlate c) => true));
        }

        [Fact]
        public void StairCatalogueReadsBson()
        {
            WriteBson(AppPaths.e, new object[] { new { Step = 1 }, new { Step = 2 }, new { Step = 3 } });

            // This kernel has no logger module.
            var source = new StandardKernel(new Storage.StoreModule(), new App.Storage.StoreModule()).Get<App.Storage.IEntrySource>();

            Assert.Equal(3, source.GetEntries().Count());
        }
    }
}
