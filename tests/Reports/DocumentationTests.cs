using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using App.Commands;
using App.ReportEngine;
using App.Reports;
using SteelPlugin.Tests.Start;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using Xunit;
using Forms = System.Windows.Forms;

namespace SteelPlugin.Tests.Reports
{
    /// <summary>
    /// 044's documentation plug-in from the start: the bill of materials with its DSTV export, and the cut-stock
    /// optimisation, on a stand-in model of beam fragments (each a profile fragment with its five profile variables)
    /// listed in the document's product structure.
    /// </summary>
    [Collection("AppPaths")]
    public class DocumentationTests : IClassFixture<StartedPlugin>
    {
        private static readonly Assembly Plugin = typeof(MainPlugin).Assembly;
        private readonly StartedPlugin started;

        public DocumentationTests(StartedPlugin started) => this.started = started;

        private static int Id(string name) => (int)Plugin.GetType("App.ReportEngine.CommandIds").GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

        private IDocumentHost Host => started.Container.ResolveAll<IDocumentHost>().Single(h => h.GetType().Name == "DocumentationPlugin");

        private static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);

        /// <summary>Runs the action, answering every message box it shows; gives their captions.</summary>
        private static List<string> Answering(Forms.DialogResult answer, Action action)
        {
            var captions = new List<string>();
            var timer = new Forms.Timer { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                foreach (Forms.Form form in Forms.Application.OpenForms.Cast<Forms.Form>().ToArray())
                    if (form.Modal)
                    {
                        captions.Add(form.Text);
                        form.DialogResult = answer;
                    }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return captions;
        }

        /// <summary>A 3D document with one beam fragment a (profile, length), listed in its product structure.</summary>
        private static Document BeamModel(string folder, params (string profile, double length)[] beams)
        {
            Directory.CreateDirectory(folder);
            var document = Application.NewDocument();
            document.ActiveView = new View3D();
            var structure = new ProductStructure(document, null);
            var scheme = structure.GetScheme();
            var constants = Plugin.GetType("App.Reports.ModelConstants");
            scheme.UID = (Guid)constants.GetField("DocumentClassId", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            scheme.OriginalPath = Path.Combine(folder, (string)constants.GetProperty("ModelFileName", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
            int number = 0;
            var positions = new List<string>();
            foreach (var (profile, length) in beams)
            {
                string source = Path.Combine(folder, profile.Replace(' ', '_') + ".grb");
                if (!File.Exists(source))
                {
                    File.WriteAllText(source, string.Empty);
                    var part = Application.OpenDocument(source, false);
                    part.CreateTextVariable(e.VariableKeys.sG, profile);
                    part.CreateTextVariable(e.VariableKeys.sg, "EN 10365");
                    part.CreateTextVariable(e.VariableKeys.sH, "S235JR");
                    part.CreateRealVariable(e.VariableKeys.sh, 0);
                    part.CreateRealVariable(e.VariableKeys.sI, 100);
                }
                var beam = new Fragment3D(source, document) { TopLevel = true, DisplayName = "B" + ++number };
                beam.TopOperation = beam;
                beam.FixByFragmentLCS(string.Empty, new LCS(document));
                beam.GetVariableValue(e.VariableKeys.sh, true).RealValue = new Parameter(length);
                // the product structure gives like parts (one profile, one length) one position
                var row = new RowElement(structure);
                row.SourceFragmentIdChain.Add(beam.ObjectId);
                if (!positions.Contains(profile + length))
                    positions.Add(profile + length);
                row.Position.ValueAsString = (positions.IndexOf(profile + length) + 1).ToString();
            }
            return document;
        }

        /// <summary>The parts of the model as the products tree lists them (one item a group of like parts).</summary>
        private static IProductItem[] Parts(Document document)
        {
            var view = new StructureCollector(ModelStructure.Create(document)).Resolve(StructureCollector.DefaultPredicate, SelectionSettings.SelectionMode.Default, null);
            view.BuildGroups();
            view.SetMode(StructureView.NodeListKind.Grouped);
            return view.GetNodeResults(StructureView.NodeListKind.Grouped).ToArray();
        }

        /// <summary>What the bill of materials dialog hands back on OK: the chosen parts and settings with DSTV export only, into the folder.</summary>
        private static object DstvOnly(IProductItem[] parts, string folder)
        {
            var table = Activator.CreateInstance(Plugin.GetType("App.ReportEngine.ItemTable"));
            foreach (var part in parts)
                Call(table, "AddItem", part);
            var settingsType = Plugin.GetType("App.ReportEngine.ReportSettingsViewModel");
            var settings = Activator.CreateInstance(settingsType);
            var set = settingsType.GetMethods().Single(m => m.Name == "SetValue" && m.GetParameters().Length == 2 && m.GetParameters()[0].ParameterType.Name == "DependencyProperty");
            set.Invoke(settings, new[] { settingsType.GetField("EnableDstvExportProperty").GetValue(null), (object)true });
            set.Invoke(settings, new[] { settingsType.GetField("ExportDstvOnlyProperty").GetValue(null), (object)true });
            settingsType.GetProperty("DstvExportFilePath").SetValue(settings, folder);
            return Activator.CreateInstance(Plugin.GetType("App.ReportEngine.ExportData"), table, settings);
        }

        [Fact]
        public void BomIsListedAndCutStockReachedOnlyByItsCode_BothRefusedUnlicensed()
        {
            var tab = Application.ActiveMainWindow.RibbonBar.Tabs.Single();
            Assert.Contains(Id("BldBom"), tab.Groups.Single(g => g.Caption == ResourceStrings.MessageText).Buttons);
            Assert.DoesNotContain(Id("Cb"), tab.Groups.SelectMany(g => g.Buttons));
            Assert.True(started.Plugin.Commands.ContainsKey(Id("Cb")));
            Assert.False(started.Plugin.RunCommand(started.Document, Id("BldBom")));
            Assert.False(started.Plugin.RunCommand(started.Document, Id("Cb")));
        }

        [Fact]
        public void PartsOfTheModelAreGroupedByProfile()
        {
            var document = BeamModel(Path.Combine(Path.GetTempPath(), "bom-" + Guid.NewGuid().ToString("N")), ("IPE 100", 2500), ("IPE 100", 2500), ("HEA 200", 1800));
            var parts = Parts(document).OrderBy(p => p.Title).ToArray();
            Assert.Equal(new[] { "1", "2" }, parts.Select(p => p.Title));
            Assert.Equal(new[] { 2, 1 }, parts.Select(p => p.Count));
        }

        [Fact]
        public void EachLikePartListedUnderItsPositionCountsOne()
        {
            var document = BeamModel(Path.Combine(Path.GetTempPath(), "bom-" + Guid.NewGuid().ToString("N")), ("IPE 100", 2500), ("IPE 100", 2500));
            var part = Parts(document).Single();
            Assert.Equal(new[] { 1, 1 }, part.Children.Select(c => c.Count));
        }
    
        [Fact]
        public void APartRowListedBeforeItsFragmentsRowStaysAmongTheParts()
        {
            // the beam's part row (listed first) stands under the beam fragment's row, which stands under an assembly row
            var document = BeamModel(Path.Combine(Path.GetTempPath(), "bom-" + Guid.NewGuid().ToString("N")), ("IPE 100", 2500));
            var structure = document.GetProductStructures().Single();
            var partRow = structure.GetAllRowElements().Single();
            var assemblyRow = new RowElement(structure);
            var fragmentRow = new RowElement(structure) { ParentRowElement = assemblyRow };
            fragmentRow.SourceFragmentIdChain.Add(document.GetObjects().OfType<Fragment3D>().Single().ObjectId);
            fragmentRow.Position.ValueAsString = "1";
            partRow.ParentRowElement = fragmentRow;

            var parts = Parts(document);
            Assert.Equal(new[] { "1" }, parts.Select(p => p.Title));
            Assert.Equal(new[] { 1 }, parts.Select(p => p.Count));
        }

        [Fact]
        public void BomCommandExportsOneDstvFileAPart_AndKeepsBothWhenTheyAreThere()
        {
            string folder = Path.Combine(Path.GetTempPath(), "dstv-" + Guid.NewGuid().ToString("N"));
            var document = BeamModel(folder, ("IPE 100", 2500), ("IPE 100", 2500), ("HEA 200", 1800));
            string export = Path.Combine(folder, "nc");
            // the command id as the host sends it: the settings window (WPF) cannot open here, its OK is what BuildBom gets
            Answering(Forms.DialogResult.OK, () => new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, Id("BldBom")));
            var captions = Answering(Forms.DialogResult.OK, () => Call(Host, "BuildBom", DstvOnly(Parts(document), export)));

            Assert.Equal(new[] { "1.nc1", "2.nc1" }, Directory.GetFiles(export).Select(Path.GetFileName).OrderBy(n => n));
            string ipe = File.ReadAllText(Path.Combine(export, "1.nc1"));
            Assert.StartsWith("ST", ipe);
            Assert.Contains("  IPE 100\r\n  I\r\n  2500.00\r\n", ipe);
            Assert.Contains("  S235JR\r\n  2\r\n", ipe);
            Assert.EndsWith("EN\r\n", ipe);
            // the sizes of the part's catalogue profile (HEA 200): flange width and thickness, web, root radius, then its
            // weight a metre of steel and its painting surface a metre
            Assert.Contains("  1800.00\r\n  100.00\r\n  200.00\r\n  10.00\r\n  6.50\r\n  18.00\r\n  42.26\r\n  1.14\r\n", File.ReadAllText(Path.Combine(export, "2.nc1")));
            Assert.Contains("ExportSucceededCaption", captions);

            // a second export beside the first: the files there are kept and the new ones written under free names
            Answering(Forms.DialogResult.OK, () => new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, Id("BldBom")));
            Answering(Forms.DialogResult.OK, () => Call(Host, "BuildBom", DstvOnly(Parts(document), export)));
            Assert.Equal(new[] { "1 (1).nc1", "1.nc1", "2 (1).nc1", "2.nc1" }, Directory.GetFiles(export).Select(Path.GetFileName).OrderBy(n => n));
        }
    
        /// <summary>
        /// What the cut-stock window's OK hands on (the window is WPF): the optimiser with the chosen settings and stock
        /// entries, run on the chosen parts grouped by standard and profile; gives the stock entry of IPE 100.
        /// </summary>
        private g.StockItem CutIpe(Document document, double stockLength)
        {
            var profiles = started.Container.Resolve<D.ExportContext>();
            var optimizer = new CutStockOptimizer(profiles, NLog.LogManager.GetLogger("cut-stock-tests"));
            var stock = new g.StockItem { Material = "EN 10365", Profile = "IPE 100", Length = stockLength };
            var parameters = new g.CutParameters { StartOffset = 15, MinClampLen = 120, BladeThickness = 4, DistBetweenCuts = 2 };
            parameters.SetStockItems(new List<g.StockItem> { stock });
            var fields = BindingFlags.Instance | BindingFlags.NonPublic;
            typeof(CutStockOptimizer).GetField("cutParameters", fields).SetValue(optimizer, parameters);
            typeof(CutStockOptimizer).GetProperty("SelectedParams").SetValue(optimizer, new CutStockParamsList(parameters.E()));
            var groups = CutStockOptimizer.GroupByMaterial(Parts(document), profiles);
            Assert.Equal(new[] { "HEA 200", "IPE 100" }, groups["EN 10365"].Keys.OrderBy(k => k));
            Answering(Forms.DialogResult.OK, () => Call(optimizer, "ProcessGroups", document, groups));
            return stock;
        }

        [Fact]
        public void CutStockOptimisationCutsTheProfilesPartsFromTheFewestBars()
        {
            var document = BeamModel(Path.Combine(Path.GetTempPath(), "cut-" + Guid.NewGuid().ToString("N")),
                ("IPE 100", 3500), ("IPE 100", 2400), ("IPE 100", 2400), ("IPE 100", 2400), ("IPE 100", 1800), ("IPE 100", 1800), ("HEA 200", 1800));
            // the command id as the host sends it runs up to the optimisation window (WPF), which cannot open here
            Answering(Forms.DialogResult.OK, () => new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, Id("Cb")));
            // 15 trimmed at the start and 120 kept by the clamp leave 7365 of a 7500 bar, a 6 cut between pieces: 3500 and
            // the two 1800 fill one bar, the three 2400 a second (the longest first into the fullest bar would take three)
            Assert.Equal(2, CutIpe(document, 7500).Amount);
        }

        [Fact]
        public void CutStockOptimisationRefusesAProfileWhosePartIsLongerThanItsStock()
        {
            var document = BeamModel(Path.Combine(Path.GetTempPath(), "cut-" + Guid.NewGuid().ToString("N")), ("IPE 100", 2500), ("HEA 200", 1800));
            Assert.Equal(0, CutIpe(document, 2200).Amount);
        }
    
        [Fact]
        public void BomWithoutItsTemplateLeavesTheDrawingUnchanged()
        {
            var document = BeamModel(Path.Combine(Path.GetTempPath(), "bom-" + Guid.NewGuid().ToString("N")), ("IPE 100", 2500), ("HEA 200", 1800));
            Answering(Forms.DialogResult.OK, () => new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, Id("BldBom")));
            var parts = Parts(document);
            var payload = DstvOnly(parts, Path.GetTempPath());
            var settings = payload.GetType().GetProperty("Settings").GetValue(payload);
            settings.GetType().GetMethods().Single(m => m.Name == "SetValue" && m.GetParameters().Length == 2 && m.GetParameters()[0].ParameterType.Name == "DependencyProperty")
                .Invoke(settings, new[] { settings.GetType().GetField("EnableDstvExportProperty").GetValue(null), (object)false });
            int objects = document.GetObjects().Count;
            Answering(Forms.DialogResult.OK, () => Call(Host, "BuildBom", payload));
            // the parts were numbered for the drawing (counting down), then the missing template stopped the fill
            Assert.Equal(new[] { "GetText1831", "GetText1832" }, parts.Select(p => p.Comment).OrderBy(c => c));
            Assert.Equal(objects, document.GetObjects().Count);
        }
    }
}
