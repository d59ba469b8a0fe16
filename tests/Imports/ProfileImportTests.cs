using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Bootstrap;
using Ninject;
using Ninject.Modules;
using NLog;
using ProfileImport;
using Profiles;
using Status;
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using WELBETOR.RalreRio.Plugins.Import.Tm3da.Windows;
using Xunit;

namespace SteelPlugin.Tests.Imports
{
    /// <summary>
    /// The tm3da profile import on an archive's profile list the test writes: the rows the import dialog shows, the user's
    /// choice on them, and the chosen profiles saved into the profile catalogue the container builds.
    /// </summary>
    [Collection("AppPaths")]
    public class ProfileImportTests : IDisposable, IClassFixture<SteelPlugin.Tests.Start.StartedPlugin>
    {
        private readonly ImportFixture fixture = new ImportFixture();
        private readonly SteelPlugin.Tests.Start.StartedPlugin started;

        public ProfileImportTests(SteelPlugin.Tests.Start.StartedPlugin started) => this.started = started;

        public void Dispose() => fixture.Dispose();

        private class LoggerModule : NinjectModule
        {
            public override void Load() => Bind<ILogger>().ToMethod(_ => LogManager.CreateNullLogger());
        }

        private static IRecordRepository Catalogue() =>
            new StandardKernel(new LoggerModule(), new Storage.StoreModule(), new ProfileBindingModule()).Get<IRecordRepository>();

        /// <summary>The importer as its module binds it (its class is the plug-in's own).</summary>
        private static IProfileImporter Importer(IRecordRepository catalogue)
        {
            var assembly = typeof(IProfileImporter).Assembly;
            object typeResolver = Activator.CreateInstance(assembly.GetType("ProfileImport.RodTypeResolver"));
            return (IProfileImporter)Activator.CreateInstance(assembly.GetType("ProfileImport.ProfileImporter"), LogManager.CreateNullLogger(), catalogue, typeResolver, null);
        }

        private static string Item(string abbreviation, string file, string name = null) =>
            $"<rodarchiveitem linked-filename=\"/Classifiers/Beams/{file}\"><rodinfo guid=\"{Guid.NewGuid()}\" width=\"40\" height=\"80\">" +
            $"<shortdescription>{abbreviation}</shortdescription><longdescription>{name ?? abbreviation + " name"}</longdescription><norm>N1</norm></rodinfo></rodarchiveitem>";

        [Fact]
        public void ChosenProfilesAreSavedToTheUserCatalogueAndFoundAfterReload()
        {
            fixture.WriteBuiltInCatalogue(ImportFixture.Profile(0, "IPE80", "ipe.grb", 80, 46));
            string xml = Path.Combine(fixture.Root, "__Profiles.tm3da.xml");
            File.WriteAllText(xml, "<root>" + Item("IPE80", "i/ipe.grb") + Item("MY1", "my/MY1.grb") + Item("MY2", "my/MY2.grb") + "</root>");
            IProfileImporter importer = Importer(Catalogue());

            IReadOnlyList<ImportedProfileViewModel> rows = importer.FindProfiles(xml);

            // Rows already in the catalogue start unchosen; the user leaves MY2 out too.
            Assert.Equal(new[] { true, false, false }, rows.Select(r => r.ExistsInRepository));
            Assert.Equal(new[] { false, true, true }, rows.Select(r => r.IsSelected));
            rows[2].IsSelected = false;
            importer.SaveProfiles(rows.Where(r => r.IsSelected));

            SteelSection saved = Catalogue().Find(p => p.Description.Type == StatusCode.FromFile).Single();
            Assert.Equal("MY1", saved.Description.Abbreviation);
            Assert.Equal(Path.Combine(fixture.Root, "my", "MY1.grb"), saved.FilePath);
            Assert.Equal(80, saved.Dimensions.Height);
        }

        /// <summary>The handler as the start's container builds it; the WPF dialog does not run here, so the user's choice is given to its view model.</summary>
        private class ChoosingHandler : Tm3daImportHandler
        {
            public IReadOnlyList<ImportedProfileViewModel> Shown;

            public ChoosingHandler() : base(null, KernelResolver.Create()) { }

            protected override IReadOnlyList<ImportedProfileViewModel> ChooseProfiles(IReadOnlyList<ImportedProfileViewModel> items)
            {
                Shown = items;
                var viewModel = new Tm3daImportProfilesWindowViewModel(items, null);
                viewModel.Profiles[1].IsSelected = false;
                return viewModel.SelectedProfiles;
            }
        }

        private string Archive(params string[] namesAndTexts)
        {
            string path = Path.Combine(fixture.Root, "profiles.tm3da");
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
                for (int i = 0; i < namesAndTexts.Length; i += 2)
                    using (var writer = new StreamWriter(zip.CreateEntry(namesAndTexts[i]).Open()))
                        writer.Write(namesAndTexts[i + 1]);
            return path;
        }

        [Fact]
        public void Tm3daImportOnAFreshInstallShowsTheArchiveAndKeepsTheChosenProfilesFiles()
        {
            // from the start, on the catalogue the plug-in ships; the archive holds one of its profiles and two of the user's
            Document active = TFlex.Application.NewDocument();
            string archive = Archive("__Profiles.tm3da.xml", "<root>" + Item("IPE", "i/IPE100.grb", "IPE 100") + Item("NEW1", "my/NEW1.grb") + Item("NEW2", "my/NEW2.grb") + "</root>",
                "my/NEW1.grb", "drawing 1", "my/NEW2.grb", "drawing 2");
            // The start offers the filter; its own handler stops at the window, which does not load here.
            Assert.Contains(TFlex.Application.ShowImportDialog(archive).Filters, f => f.Item1.EndsWith("*.tm3da"));
            var handler = new ChoosingHandler();

            handler.OnImportExportDialogShown(new TFlex.ImportExportDialogShownEventArgs { FilePath = archive });

            // the catalogue's own profile is shown and left unchosen; the chosen one keeps its file after the import's folder is gone
            Assert.Equal(new[] { "IPE", "NEW1", "NEW2" }, handler.Shown.Select(r => r.Abbreviation));
            Assert.Equal(new[] { true, false, false }, handler.Shown.Select(r => r.ExistsInRepository));
            SteelSection saved = started.Container.Resolve<IRecordRepository>().Find(p => p.Description.Abbreviation == "NEW2").Single();
            Assert.Equal(Path.Combine(A.AppPaths.b, "NEW2.grb"), saved.FilePath);
            Assert.Equal("drawing 2", File.ReadAllText(saved.FilePath));
            // 016's updater runs on the active document, as the save ran it
            started.Container.Resolve<ProfileUpdating.IProfileUpdater>().Update(active);
        }

        private static string Name(string accessor) =>
            (string)typeof(IProfileImporter).Assembly.GetType("Resources.LocalizedStrings").GetMethod(accessor).Invoke(null, null);

        [Fact]
        public void SavedUntypedProfileRebuildsTheSheetProfileOfTheActiveDocument()
        {
            fixture.WriteBuiltInCatalogue();
            Document document = TFlex.Application.NewDocument();
            document.GetPages().Single().Name = "Page 1";
            new Page(document) { Name = Name("PageName") };
            var sketch = new Page(document) { Name = Name("WorkplaneName") };
            new Area(document) { Page = sketch };
            FreeNode[] corners = new[] { 0, 100, 100, 0 }.Select((x, i) => new FreeNode(document, x, i < 2 ? 0 : 50) { Page = sketch }).ToArray();
            for (int i = 0; i < 4; i++)
                new SegmentOutline(document, corners[i], corners[(i + 1) % 4]) { Page = sketch };
            new Workplane(document) { Name = Name("WorkplaneName"), Page = sketch }.Geometry.Plane =
                new ModelPlane(new BasePoint3D(0, 0, 0), new Direction(0, 0, 1), new Direction(1, 0, 0));
            var old = new AreaProfile(document) { Name = Name("SheetProfileName") };
            new Variable(document, Name("FlagVariableName"), 1);

            new ChoosingHandler().OnImportExportDialogShown(new TFlex.ImportExportDialogShownEventArgs
            {
                FilePath = Archive("__Profiles.tm3da.xml", "<root>" + Item("UPD1", "my/UPD1.grb") + Item("UPD2", "my/UPD2.grb") + "</root>")
            });

            // The old sheet profile is replaced by one of the area on the workplane; its bounds and size are written.
            Assert.Contains(Catalogue().Find(p => p.Description.Type == StatusCode.FromFile), p => p.Description.Abbreviation == "UPD1");
            Assert.NotSame(old, Document3D.GetProfiles(document).Single(p => p.Name == Name("SheetProfileName")));
            Assert.Equal(new[] { 0, 100, 0, 50, 100, 50.0 }, new[] { "MinXVariableName", "MaxXVariableName", "MinYVariableName", "MaxYVariableName", "WidthVariableName", "HeightVariableName" }
                .Select(n => Math.Round(document.FindVariable(Name(n)).RealValue, 6)));
        }

        [Fact]
        public void ArchiveWithoutTheProfileListIsRefused()
        {
            fixture.WriteBuiltInCatalogue();
            var handler = new ChoosingHandler();

            handler.OnImportExportDialogShown(new TFlex.ImportExportDialogShownEventArgs { FilePath = Archive("Profiles.xml", "<root>" + Item("ZIP1", "my/ZIP1.grb") + "</root>") });

            Assert.Null(handler.Shown);
            Assert.Empty(Catalogue().Find(p => p.Description.Type == StatusCode.FromFile));
        }

        [Fact]
        public void ListThatIsMissingGivesNoRows()
        {
            Assert.Empty(Importer(null).FindProfiles(Path.Combine(fixture.Root, "__Profiles.tm3da.xml")));
        }
    }
}
