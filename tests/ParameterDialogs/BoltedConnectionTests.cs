using System;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;
using App.Commands;
using BoltVariables;
using Newtonsoft.Json;
using ParameterDialogs;
using Results;
using SteelPlugin.Tests.Start;
using TFlex;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using WELBETOR.RalreRio.Plugins.BoltConnections.Controls.Favorite;
using Xunit;

namespace SteelPlugin.Tests.ParameterDialogs
{
    /// <summary>040's bolted connection, joined to the start as a sub-plug-in (its module marked, its plug-in an IDocumentHost).</summary>
    [Collection("AppPaths")]
    public class BoltedConnectionTests : IClassFixture<StartedPlugin>
    {
        private readonly StartedPlugin started;

        public BoltedConnectionTests(StartedPlugin started) => this.started = started;

        private IDocumentHost Host => started.Container.ResolveAll<IDocumentHost>().Single(h => h.GetType().Name == "BoltArrayRibbonPlugin");

        private static Document Document3D()
        {
            var document = Application.NewDocument();
            document.ActiveView = new View3D();
            return document;
        }

        [Fact]
        public void BoltedConnectionRunsFromTheStartBehindTheLicence()
        {
            int id = CommandCodes.Code25;
            // in the ribbon's group and the menu, and refused unlicensed
            var tab = Application.ActiveMainWindow.RibbonBar.Tabs.Single();
            Assert.Contains(id, tab.Groups.Single(g => g.Caption == ResourceStrings.LabelText).Buttons);
            Assert.Contains(Host.FindCommands(ResourceStrings.LabelText), label => label.Index == id);
            Assert.False(started.Plugin.RunCommand(started.Document, id));

            // behind the check: the command id as the host sends it, on a 3D document. The selection command starts and
            // takes the document's bolted connection, then builds its favourites window, whose parameter panel holds
            // WPF combo boxes (WPF does not run here) and reads its rows' captions from a resource named by a hidden
            // string the repo has no resource for: the start ends there.
            var document = Document3D();
            Exception stop = Record.Exception(() => new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, id));
            Assert.True(stop is TypeLoadException || stop is MissingManifestResourceException, stop?.ToString());
            var editors = (ConditionalWeakTable<Document, BoltConnectionEditor>)typeof(BoltOptions.AppState).GetField("editors", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            Assert.True(editors.TryGetValue(document, out _));
        }

        [Fact]
        public void TheCommandIsEnabledOnlyInA3DView()
        {
            var ui = new CommandUI(CommandCodes.Code25) { Document = Application.NewDocument() };
            Host.BindCommandUI(ui);
            Assert.False(ui.Enabled);
            ui.Document = Document3D();
            Host.BindCommandUI(ui);
            Assert.True(ui.Enabled);
        }

        [Fact]
        public void TheSavedFavouriteIdIsReadAtSessionStartAndATextThatIsNoIdIsDropped()
        {
            var settings = (SettingsStore)started.Container.Resolve<H.ConfigProviderBase>();
            string section = global::ParameterDialogs.Labels.SettingKeys.C(), key = global::ParameterDialogs.Labels.SettingKeys.D();
            var saved = Guid.NewGuid();
            settings.SetValue(section, key, "{" + saved + "}");
            Host.OnSessionInitialized(null);
            Assert.Equal(saved.ToString(), BoltOptions.AppState.ZE);

            settings.SetValue(section, key, "no id");
            Host.OnSessionInitialized(null);
            Assert.Equal(saved.ToString(), BoltOptions.AppState.ZE);
        }

        /// <summary>Two plates 20 mm thick (first face at z = 0, second at z = -0.020 m), a node at the origin, an LCS for the axis along X.</summary>
        private static BoltConnectionEditor Connection(Document document)
        {
            var editor = new BoltConnectionEditor(document);
            var node = new Node3D(document);
            node.Geometry.Point = new BasePoint3D(0, 0, 0);
            var axis = new LCS(document);
            var top = new ThickenExtrusion(document);
            var bottom = new ThickenExtrusion(document);
            TopolReference Face(double z)
            {
                var face = new ModelFace();
                face.Geometry.PlaneDirection = new ModelDirection(0, 0, 1);
                face.Geometry.Plane = new ModelPlane(new BasePoint3D(0, 0, z), new Direction(0, 0, 1), new Direction(1, 0, 0));
                return face.CreateReference(document);
            }
            ulong first = Face(0).ObjectId, second = Face(-0.020).ObjectId;
            editor.AddNode(node.ObjectId);
            editor.SetAxisLcs(axis.ObjectId);
            editor.SetFirstFace(first, node.ObjectId, top.ObjectId);
            editor.SetSecondFace(second, 0, bottom.ObjectId);
            editor.AddPart(top.ObjectId, node.ObjectId, first, 0, States.Visibility.Manual, true);
            editor.AddPart(bottom.ObjectId, 0, second, 1, States.Visibility.Manual, true);
            foreach (BoreHoleVars hole in editor.BoltArray.Fragment.BoreHoles)
                hole.Diameter = 18;
            return editor;
        }

        [Fact]
        public void TheConnectionBuildsTheArraysBoltsAndHoles()
        {
            var document = Document3D();
            BoltConnectionEditor editor = Connection(document);
            editor.BoltArray.SetHorizontalCount(3);
            editor.BoltArray.SetHorizontalDistances(Enumerable.Range(0, 7).Select(_ => new Parameter(80)).ToList());
            editor.BoltArray.SetVerticalCount(2);
            editor.BoltArray.SetVerticalDistances(Enumerable.Range(0, 7).Select(_ => new Parameter(60)).ToList());

            var bolts = editor.Preview(document);

            // 3 x 2 bolts 80 and 60 mm apart from the node, each a screw at the first face pointing into the plates (model
            // geometry: metres)
            Assert.Equal(6, bolts.Count);
            var heads = bolts.Select(b => ((Fragment3D)b.Root).TargetLCS.Geometry.Origin).ToList();
            Assert.Equal(new[] { (0.0, 0.0), (0.08, 0), (0.16, 0), (0, 0.06), (0.08, 0.06), (0.16, 0.06) }, heads.Select(p => (Math.Round(p.X, 6), Math.Round(p.Y, 6))));
            Assert.All(heads, p => Assert.Equal(0, p.Z, 6));
            Assert.All(bolts, b => Assert.Equal(-1, ((Fragment3D)b.Root).TargetLCS.Geometry.DirectionZ.Z, 6));
            // with the nut and both washers of the default bolt; the nuts on the second face
            var fragments = document.GetObjects().OfType<Fragment3D>().ToList();
            Assert.Equal(6, fragments.Count(f => f.Name == "Nut"));
            Assert.Equal(12, fragments.Count(f => f.Name.StartsWith("Washer")));
            Assert.All(fragments.Where(f => f.Name == "Nut"), f => Assert.Equal(-0.020, f.TargetLCS.Geometry.Origin.Z, 9));
            // a hole of the bore hole's diameter in each plate at each bolt
            var holes = document.GetObjects().OfType<Hole>().ToList();
            Assert.Equal(12, holes.Count);
            Assert.All(holes, h => Assert.Equal(18, h.Diameter.Value));
            Assert.Equal(6, holes.Count(h => h.Target.ObjectId == editor.Parts[1].PartId));

            // created: the preview's bolts are the connection's
            Assert.Equal(bolts.Select(b => b.Root), editor.Create(document).Select(b => b.Root));
        }

        [Fact]
        public void BoltsFollowTheKindAndInsertPositionAndAThreadedBoltTakesNoNut()
        {
            var document = Document3D();
            BoltConnectionEditor editor = Connection(document);
            editor.BoltArray.GetKind().A(BoltLayouts.ArrayKind.ArrayKindCode.Circular);
            editor.BoltArray.SetCircleCount(4);
            editor.BoltArray.GetCircleDiameter().Value = 100;
            editor.BoltArray.BoltType = 1;
            var heads = editor.Preview(document).Select(b => ((Fragment3D)b.Root).TargetLCS.Geometry.Origin).ToList();
            Assert.Equal(4, heads.Count);
            Assert.All(heads, p => Assert.Equal(0.050, Math.Sqrt(p.X * p.X + p.Y * p.Y), 9));
            Assert.DoesNotContain(document.GetObjects().OfType<Fragment3D>(), f => f.Name == "Nut");

            // a row of two centred on the node
            editor.BoltArray.GetKind().A(BoltLayouts.ArrayKind.ArrayKindCode.Linear);
            editor.BoltArray.SetHorizontalCount(2);
            editor.BoltArray.SetVerticalCount(1);
            editor.BoltArray.SetHorizontalDistances(Enumerable.Range(0, 7).Select(_ => new Parameter(100)).ToList());
            editor.BoltArray.d().A(BoltLayouts.AlignmentValue.Center);
            heads = editor.Preview(document).Select(b => ((Fragment3D)b.Root).TargetLCS.Geometry.Origin).ToList();
            Assert.Equal(new[] { -0.05, 0.05 }, heads.Select(p => Math.Round(p.X, 9)));
        }

        [Fact]
        public void WithTheSelectionIncompleteNoBoltIsMade()
        {
            var document = Document3D();
            BoltConnectionEditor editor = Connection(document);
            editor.SecondFace.Clear();
            Assert.False(editor.IsComplete);
            Assert.Empty(editor.Preview(document));
            Assert.Empty(document.GetObjects().OfType<Fragment3D>());
        }

        [Fact]
        public void TheFavouritePresetIsSavedAndReadBack()
        {
            var array = new LinearBoltArray();
            array.GetKind().A(BoltLayouts.ArrayKind.ArrayKindCode.Staggered);
            array.d().A(BoltLayouts.AlignmentValue.Right);
            array.SetHorizontalCount(4);
            array.SetVerticalCount(3);
            array.SetHorizontalDistances(Enumerable.Range(0, 7).Select(i => new Parameter(50 + i)).ToList());
            array.SetHorizontalIdentical(BoltOptions.CheckMode.Off);
            array.GetRotation().Value = 30;
            array.B()[1].A(BoltLayouts.HoleShape.VerticalSlot);

            var payload = new LinearBoltArrayFavoriteItemPayload();
            payload.Update(array);
            // through the favourites store's serializer, as the store keeps the preset
            var serializer = new Storage.StoreJsonSerializer();
            var text = new System.IO.StringWriter();
            serializer.Serialize(text, payload);
            payload = serializer.Deserialize<LinearBoltArrayFavoriteItemPayload>(new JsonTextReader(new System.IO.StringReader(text.ToString())));
            var read = new LinearBoltArray();
            read.ApplyLinearBoltArrayFavorite(payload);

            Assert.Equal(BoltLayouts.ArrayKind.ArrayKindCode.Staggered, read.GetKind().A());
            Assert.Equal(BoltLayouts.AlignmentValue.Right, read.d().A());
            Assert.Equal((4, 3), (read.GetHorizontalCount(), read.GetVerticalCount()));
            Assert.Equal(array.GetHorizontalDistances().Select(p => p.Value), read.GetHorizontalDistances().Select(p => p.Value));
            Assert.Equal(BoltOptions.CheckMode.Off, read.GetHorizontalIdentical());
            Assert.Equal(30, read.GetRotation().Value);
            Assert.Equal(BoltLayouts.HoleShape.VerticalSlot, read.B()[1].C());

            // a missing preset leaves the array as it is
            read.ApplyLinearBoltArrayFavorite(null);
            Assert.Equal(4, read.GetHorizontalCount());
        }

        [Fact]
        public void TheFavouritePresetKeepsTheTopWashersLinks()
        {
            var array = new LinearBoltArray();
            array.A().SetWasherTop1Link(new BoltOptions.ConfigLink("washer top 1"));
            array.A().SetWasherTop2Link(new BoltOptions.ConfigLink("washer top 2"));

            var payload = new LinearBoltArrayFavoriteItemPayload();
            payload.Update(array);
            var read = new LinearBoltArray();
            read.ApplyLinearBoltArrayFavorite(payload);

            Assert.Equal(("washer top 1", "washer top 2"), (read.A().GetWasherTop1Link()?.t(), read.A().GetWasherTop2Link()?.t()));
        }

        private static string Text(int index) => (string)System.Type.GetType("ParameterDialogs.Localization.StringTable, SteelPlugin")
            .GetMethod("GetString" + index, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static).Invoke(null, null);

        private static void Press(CommandState state, KeyCode code, ModelObject picked = null) =>
            state.OnKeyPressed(new KeyEventArgs { Code = code, State = KeyEventArgs.KeyState.KeyUp, SelectedObject = picked });

        [Fact]
        public void APlacedBoltsHolesAreMarkedFromTheStartBehindTheLicence()
        {
            int id = CommandCodes.Code26;
            Assert.Contains(Host.FindCommands(ResourceStrings.LabelText), label => label.Index == id);
            Assert.False(started.Plugin.RunCommand(started.Document, id));

            // a bolt fragment placed in a document: its fragment holds the bolt's node and its mounting LCS (X along Y)
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + ".grb");
            System.IO.File.WriteAllText(path, string.Empty);
            var source = Application.OpenDocument(path, new OpenDocumentOptions { Visible = false, ReadOnly = true });
            new Node3D(source) { Name = Text(114) }.Geometry.Point = new BasePoint3D(0.010, 0.020, 0);
            var mounting = new LCS(source) { Name = Text(124) };
            mounting.Geometry.DirectionX = new ModelDirection(0, 1, 0);
            mounting.Geometry.DirectionY = new ModelDirection(-1, 0, 0);
            var document = Document3D();
            var bolt = new Fragment3D(path, document);

            // behind the check: the marking command opens its properties window (the slotted-hole layout drawing); a pick
            // that is no bolt is passed over; the array is edited in the window (three holes in a row, pushed into the
            // marking when the window reports a change); the bolt is picked, R shows its marks, Enter keeps them: a node
            // at each hole 100 mm (0.1 m) apart, from the bolt's node along its X direction
            new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, id);
            var plugin = (MainPlugin)Host.GetType().GetField("commandContext", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Host);
            var states = (System.Collections.Generic.Stack<object>)typeof(MainPlugin).GetField("stateStack", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(plugin);
            var state = (CommandState)states.Peek();
            Assert.IsType<global::ParameterDialogs.BoltPropertiesWindow>(state.PropertiesWindow);
            // a pick that is no bolt fragment is passed over: nothing to mark
            var other = new Node3D(document);
            Press(state, KeyCode.None, other);
            Press(state, (KeyCode)82);
            Assert.Single(document.GetObjects().OfType<Node3D>().Where(n => !(n is ReferenceNode3D)));
            var window = (global::ParameterDialogs.BoltPropertiesWindow)state.PropertiesWindow;
            window.GetModel().a().SetCounts(3, 1, 3);
            ((ToggleControl)window.GetDisplayState().GetGrid().GetControl(1, 0)).CheckState = CheckState.Unchecked;
            Press(state, KeyCode.None, bolt);
            Press(state, (KeyCode)82);
            Press(state, (KeyCode)1014);
            var marks = document.GetObjects().OfType<Node3D>().Where(n => !(n is ReferenceNode3D) && n != other).Select(n => (Math.Round(n.Geometry.Point.X, 9), Math.Round(n.Geometry.Point.Y, 9))).ToList();
            Assert.Equal(new[] { (0.010, 0.020), (0.010, 0.120), (0.010, 0.220) }, marks);
            Assert.False(document.IsChanging());
        }
    }
}
