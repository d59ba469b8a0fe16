using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Bootstrap;
using TFlex;
using MetalImport;
using Ninject;
using Ninject.Modules;
using NLog;
using Profiles;
using Status;
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D;
using WELBETOR.RalreRio.Plugins.Import.TmfFiles;
using Xunit;

namespace SteelPlugin.Tests.Imports
{
    /// <summary>
    /// The TMF import on a file the test writes, chosen in the host's import dialog: the profiles come from the profile
    /// catalogue as the container builds it, the fragments' files are open in the host with the variables the import fills.
    /// </summary>
    [Collection("AppPaths")]
    public class MetalImportTests : IDisposable
    {
        /// <summary>
        /// xUnit builds the class once per test, so each test gets its own fixture, released by
        /// Dispose.
        /// </summary>
        private readonly ImportFixture fixture = new ImportFixture();

        public void Dispose() => fixture.Dispose();

        private class LoggerModule : NinjectModule
        {
            public override void Load() => Bind<ILogger>().ToMethod(_ => LogManager.CreateNullLogger());
        }

        /// <summary>The handler's resolver, over a kernel of the catalogue's modules (the plug-in's own is process-wide).</summary>
        private class Resolver : IResolver
        {
            /// <summary>
            /// Each Resolver has its own kernel, so the catalogue it resolves is separate from the
            /// started plug-in's.
            /// </summary>
            private readonly IKernel kernel = new StandardKernel(new LoggerModule(), new Storage.StoreModule(), new ProfileBindingModule());

            public T Resolve<T>() where T : class => kernel.Get<T>();
            /// <summary>
            /// The arguments are ignored; every resolve goes to the kernel by type, or by type and
            /// name.
            /// </summary>
            public T ResolveWithParameters<T>(IArgument[] iface) where T : class => kernel.Get<T>();
            public T ResolveNamed<T>(string name, params IArgument[] parameters) where T : class => kernel.Get<T>(name);
            public IEnumerable<T> ResolveAll<T>(params IArgument[] parameters) where T : class => kernel.GetAll<T>();
            public bool Release2(object instance) => kernel.Release(instance);
        }

        /// <summary>
        /// Reflection on ResourceKeys: a missing type or LookupString method makes this throw
        /// NullReferenceException.
        /// </summary>
        private static string Hidden(int n) =>
            (string)typeof(MetalImporter).Assembly.GetType("MetalImport.StringResources.ResourceKeys").GetMethod("LookupString" + n).Invoke(null, null);

        /// <summary>The host's import dialog as it reaches the handler: its filter is offered, then it gets the chosen file.</summary>
        private Document Import(string secondProfile, bool endCut = false, string secondAlign = "CENTER")
        {
            // Only the first rod's file carries the cut type and end overhang variables, which the
            // end-cut test reads.
            string rodFile = fixture.FragmentFile(Path.Combine(fixture.Root, "HEA100.grb"), "LengthProperty", "CutAngleStart", "CutAngleEnd", "CutTypeProperty", "OverhangEnd");
            string rodFile2 = fixture.FragmentFile(Path.Combine(fixture.Root, "IPE80.grb"), "LengthProperty", "CutAngleStart", "CutAngleEnd");
            // The plate's fragment file is named by the import's hidden strings, whose accessors return their own names.
            fixture.FragmentFile("BFragmentFileExtension", "ThicknessParameter", "SheetWParameter", "SheetHParameter");
            // Catalogue profiles 0 and 1 point at these two files, and the TMF's rods are written
            // with these abbreviations.
            fixture.WriteBuiltInCatalogue(ImportFixture.Profile(0, "HEA100", rodFile, 96, 100), ImportFixture.Profile(1, "IPE80", rodFile2, 80, 46));
            var handler = new Import3DPlugin(null, new Resolver());

            var showing = new ShowingImportExportDialogEventArgs();
            handler.OnImportExportDialogShowing(showing);
            // The handler must offer exactly one filter.
            Assert.Single(showing.Filters);
            // The document is created before the shown event, and the assertions read the built
            // objects from it.
            Document document = TFlex.Application.NewDocument();
            // Hidden(84) serves as the written file's extension.
            handler.OnImportExportDialogShown(new ImportExportDialogShownEventArgs { FilePath = TmfFile.Write(fixture.Root, Hidden(84), Import3DPlugin.SchemaNamespace, "HEA100", secondProfile, endCut, secondAlign) });
            return document;
        }

        /// <summary>
        /// GetVariableValue returns null for a missing variable, as Plates relies on, so this
        /// throws rather than reading zero.
        /// </summary>
        private static double Real(Fragment3D fragment, string name) => fragment.GetVariableValue(name, false).RealValue.Value;

        private static List<Fragment3D> Plates(Document document) =>
            document.GetObjects().OfType<Fragment3D>().Where(x => x.GetVariableValue("ThicknessParameter", false) != null).ToList();

        /// <summary>
        /// Only .grb fragments count as rods, so the plate fragments, whose file is named
        /// otherwise, are left out.
        /// </summary>
        private static List<Fragment3D> Rods(Document document) =>
            document.GetObjects().OfType<Fragment3D>().Where(x => x.FilePath.EndsWith(".grb")).ToList();

        [Fact]
        public void TmfImportBuildsPlatesAndRods()
        {
            Document document = Import("IPE80");

            // The import must not leave the document in a change.
            Assert.False(document.IsChanging());
            List<Fragment3D> plates = Plates(document);
            // The plates come in file order. Widths and heights are the contours' 100 × 50 and 200
            // × 80, each less 0.5: 100 - 0.5 = 99.5.
            Assert.Equal(new double[] { 8, 10 }, plates.Select(x => Real(x, "ThicknessParameter")));
            Assert.Equal(new double[] { 99.5, 199.5 }, plates.Select(x => Real(x, "SheetWParameter")));
            Assert.Equal(new double[] { 49.5, 79.5 }, plates.Select(x => Real(x, "SheetHParameter")));
            List<SketchProfile> contours = document.GetObjects().OfType<SketchProfile>().Where(x => !x.Auxiliary).ToList();
            // Each plate gives four segment outlines; auxiliary profiles are skipped.
            Assert.Equal(new[] { 4, 4 }, contours.Select(x => x.GetOutlines().OfType<SegmentOutline>().Count()));
            // The second plate's z of 100 in the file is read back as 0.1.
            Assert.Equal(0.1, contours[1].Geometry.SheetBox.Maximum.Z, 9);

            List<Fragment3D> rods = Rods(document);
            Assert.Equal(new[] { "HEA100.grb", "IPE80.grb" }, rods.Select(x => Path.GetFileName(x.FilePath)));
            Assert.Equal(new double[] { 1000, 1000 }, rods.Select(x => Real(x, "LengthProperty")));
            // File angles are in radians, and the expected value is 90° less the angle: π/3 = 60°
            // gives 30, π/2 gives 0, 2π/3 = 120° gives -30.
            Assert.Equal(new double[] { 30, 0 }, rods.Select(x => Real(x, "CutAngleEnd")));
            Assert.Equal(new double[] { 0, -30 }, rods.Select(x => Real(x, "CutAngleStart")));
        }

        [Fact]
        public void RodAlignedLeftRunsFromItsPathsStart()
        {
            // the second rod's path: (0, 500, 0) to (0, 500, 1000), along Z, so its start cut shifts no node
            List<Fragment3D> rods = Rods(Import("IPE80", secondAlign: "LEFT"));

            Assert.Equal(new double[] { 1000, 1000 }, rods.Select(x => Real(x, "LengthProperty")));
        }

        [Fact]
        public void RodWithUnknownProfileIsReportedAsWarningAndPlatesAreImported()
        {
            Document document = Import("UNKNOWN");

            // An unknown profile gives one warning and no rods, while both plates are still built.
            DiagnosticsMessage message = Assert.Single(document.Diagnostics);
            Assert.Equal(DiagnosticsMessageType.Warning, message.Type);
            Assert.Equal(2, Plates(document).Count);
            Assert.Empty(Rods(document));
        }

        [Fact]
        public void EndCutOfARodIsCutByAnExtrudedSheetAndSeedsTheOverhang()
        {
            // Index 0 is the first rod, the one the end cut is written for.
            Fragment3D rod = Rods(Import("IPE80", endCut: true))[0];

            CutOperation cut = rod.Document.GetObjects().OfType<CutOperation>().Single();
            Assert.Same(rod, cut.Operation);
            Assert.Single(cut.Sheets);
            // With the end cut, the end angle is 0 instead of the 30 it is without one.
            Assert.Equal(3, Real(rod, "CutTypeProperty"));
            Assert.Equal(250, Real(rod, "OverhangEnd"));
            Assert.Equal(0, Real(rod, "CutAngleEnd"));
        }
    
        [Fact]
        public void FileWithOnlyAHeaderIsReportedAndNothingIsBuilt()
        {
            // The file is written here rather than through TmfFile, so it holds the header and no
            // data.
            string path = Path.Combine(fixture.Root, "header" + Hidden(84));
            File.WriteAllText(path, $"<MetalExportTo3D xmlns=\"{Import3DPlugin.SchemaNamespace}\"><THeader XMLVersion=\"1.0\"><ObjectName>x</ObjectName></THeader></MetalExportTo3D>");
            // An empty catalogue.
            fixture.WriteBuiltInCatalogue();
            Document document = TFlex.Application.NewDocument();

            // The shown event is raised without the showing event before it.
            new Import3DPlugin(null, new Resolver()).OnImportExportDialogShown(new ImportExportDialogShownEventArgs { FilePath = path });

            Assert.Equal("HeaderWithoutData", Assert.Single(document.Diagnostics).Text);
            Assert.Empty(document.GetObjects().OfType<Fragment3D>());
        }

        [Fact]
        public void StartJoinsTheImportToTheHostsImportDialog()
        {
            string rodFile = fixture.FragmentFile(Path.Combine(fixture.Root, "HEA100.grb"), "LengthProperty");
            string rodFile2 = fixture.FragmentFile(Path.Combine(fixture.Root, "IPE80.grb"), "LengthProperty");
            fixture.FragmentFile("BFragmentFileExtension", "ThicknessParameter");
            SteelSection[] profiles = { ImportFixture.Profile(0, "HEA100", rodFile, 96, 100), ImportFixture.Profile(1, "IPE80", rodFile2, 80, 46) };
            fixture.WriteBuiltInCatalogue(profiles);
            // The plug-in is started once for these tests (AppPathsCollection); its catalogue is one for the process, and
            // the test's profiles join it.
            IRecordRepository catalogue = KernelResolver.Create().Resolve<IRecordRepository>();
            // Only profiles not already found by name, abbreviation and standard are added, so
            // running the tests again in one process adds no duplicates.
            foreach (SteelSection profile in profiles.Where(p => catalogue.FindFirstMatch(p.Description.Name, p.Description.Abbreviation, p.Description.Standard) == null))
                catalogue.Add(profile);
            Document document = TFlex.Application.NewDocument();

            // A .txt path, a kind the import must leave alone.
            ShowingImportExportDialogEventArgs dialog = TFlex.Application.ShowImportDialog(Path.Combine(fixture.Root, "other.txt"));
            Assert.Contains(dialog.Filters, f => f.Item1 == Hidden(83));
            // A file of another kind is left to the other handlers.
            Assert.Empty(document.GetObjects().OfType<Fragment3D>());

            TFlex.Application.ShowImportDialog(TmfFile.Write(fixture.Root, Hidden(84), Import3DPlugin.SchemaNamespace, "HEA100", "IPE80"));
            // Each plug-in the host has loaded passes the dialog on to the one handler.
            Assert.Equal(new double[] { 8, 10 }, Plates(document).Select(x => Real(x, "ThicknessParameter")).Distinct());
            Assert.Equal(new[] { "HEA100.grb", "IPE80.grb" }, Rods(document).Select(x => Path.GetFileName(x.FilePath)).Distinct());
        }
    }
}
