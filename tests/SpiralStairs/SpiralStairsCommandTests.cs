using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using App.Commands;
using App.Utilities;
using SteelPlugin.Tests.Start;
using SteelPlugin.Tests.Stairs;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace SteelPlugin.Tests.SpiralStairs
{
    /// <summary>
    /// 013's spiral stairs from the start: its plug-in (SpiralStairsCommands, bound by its module to 042's host
    /// interface) receives the command ids behind the licence check; the create command (PointPatternCommand run by
    /// ProgressCommand) places a stair at a picked base through 057's builder, the edit command reads a placed stair
    /// back and rebuilds it with a changed setting. The stair's fragment file is a stand-in document with the
    /// variables the builder writes (the part's hidden names); the stair catalogue holds one step.
    /// </summary>
    [Collection("AppPaths")]
    public class SpiralStairsCommandTests : IDisposable
    {
        private static readonly Assembly Plugin = typeof(MainPlugin).Assembly;

        private readonly StartedPlugin started;
        private readonly string file;
        private readonly Document source;

        public SpiralStairsCommandTests(StartedPlugin started)
        {
            this.started = started;
            StraightStairsBuildTests.WriteStairCatalogue();
            file = Path.GetFullPath(SpiralStairsKeys.SpindleKeyPrimary);
            File.WriteAllText(file, string.Empty);
            source = Application.OpenDocument(file, new OpenDocumentOptions());
            source.CreateRealVariable("LazyString230", 0);
            source.CreateRealVariable("LazyString231", 0);
        }

        public void Dispose()
        {
            source.Close();
            File.Delete(file);
        }

        private static int Id(string name) =>
            (int)Plugin.GetType("App.Options.CommandIds").GetField(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);

        private IDocumentHost Host => started.Container.ResolveAll<IDocumentHost>().Single(h => h.GetType().Name == "SpiralStairsCommands");

        private Stack<object> States
        {
            get
            {
                var plugin = (MainPlugin)Host.GetType().GetField("ExternalCommandsProvider", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Host);
                return (Stack<object>)typeof(MainPlugin).GetField("stateStack", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(plugin);
            }
        }

        /// <summary>The command id as the host sends it on an enabled command; the command state it started, if any.</summary>
        private CommandState Send(Document document, int id)
        {
            int before = States.Count;
            new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, id);
            return States.Count > before ? (CommandState)States.Peek() : null;
        }

        private static Document Document3D()
        {
            var document = Application.NewDocument();
            document.ActiveView = new View3D();
            Application.ActiveDocument = document;
            return document;
        }

        private static void Key(CommandState state, int code) =>
            state.OnKeyPressed(new KeyEventArgs { Code = (KeyCode)code, State = KeyEventArgs.KeyState.KeyDown });

        private static void Pick(CommandState state, ModelObject picked) =>
            state.OnKeyPressed(new KeyEventArgs { Code = (KeyCode)10000, State = KeyEventArgs.KeyState.KeyUp, SelectedObject = picked });

        private static Fragment3D Stair(Document document) =>
            document.GetObjects().OfType<Fragment3D>().Single(f => f.GetAttributes().HaveAttribute("LazyString180"));

        /// <summary>Places a stair: the base node picked, built and applied (the apply key), the command ended (Enter).</summary>
        private Fragment3D Create(Document document, Node3D node)
        {
            var state = Send(document, Id("BzH"));
            Assert.NotNull(state);
            Pick(state, node);
            Key(state, 1014);
            Key(state, 10001);
            Assert.DoesNotContain(state, States);
            return Stair(document);
        }

        [Fact]
        public void CreateSpiralStair_FromTheStart_PlacesTheAssemblyAtThePickedBaseWithItsSizes()
        {
            int id = Id("BzH");
            // registered with the host, refused unlicensed, enabled only in a 3D view
            Assert.Contains(Host.GetMenuItems(), entry => entry.GetId() == id);
            Assert.False(started.Plugin.RunCommand(started.Document, id));
            var ui = new CommandUI(id) { Document = Document3D() };
            Host.BindCommandUI(ui);
            Assert.True(ui.Enabled);
            ui = new CommandUI(id) { Document = Application.NewDocument() };
            Host.BindCommandUI(ui);
            Assert.False(ui.Enabled);

            // behind the check: a node picked as the base, the stair applied
            var document = Document3D();
            var node = new Node3D(document);
            node.Geometry.Point = new BasePoint3D(1000, 500, 0);

            Fragment3D stair = Create(document, node);

            Assert.Equal(SpiralStairsKeys.FragmentGuid.ToString(), stair.GetAttributes().GetTextAttribute("LazyString180"));
            var lcs = Assert.IsAssignableFrom<PointsLCS>(stair.TargetLCS);
            Assert.Equal(1000, lcs.PointToOrigin.X);
            Assert.Equal(500, lcs.PointToOrigin.Y);
            // the settings' defaults: height 3000, diameter 2000
            Assert.Equal(3000, stair.GetVariableValue("LazyString230", false).RealValue.Value);
            Assert.Equal(2000, stair.GetVariableValue("LazyString231", false).RealValue.Value);
            // kept: the change block was closed, the stair is in its numbered group
            Assert.False(document.IsChanging());
            Assert.Contains(document.GetObjects().OfType<Model3DObjectGroup>(), group => group.Objects.Contains(stair));
        }

        [Fact]
        public void EditSpiralStair_ReadsTheSelectedStairBack_AndRebuildsItWithAChangedDiameter()
        {
            var document = Document3D();
            var node = new Node3D(document);
            Fragment3D stair = Create(document, node);
            document.Selection.Select(stair);

            var state = Send(document, Id("Bzh"));

            // the placed stair's settings were read back into the editor's first tab
            Assert.NotNull(state);
            var editor = state.PropertiesWindow;
            var pages = (System.Collections.IEnumerable)editor.GetType().GetMethod("GetPages").Invoke(editor, null);
            object geometry = pages.Cast<object>().First();
            var diameter = (TFlex.Dialogs.NumericInputControl)geometry.GetType().GetField("diameter", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(geometry);
            Assert.Equal(2000, diameter.Value);

            // a new diameter entered, then applied: the same stair rebuilt with it
            diameter.Value = 2400;
            Key(state, 1014);

            Assert.DoesNotContain(state, States);
            Assert.Same(stair, Stair(document));
            Assert.Equal(2400, stair.GetVariableValue("LazyString231", false).RealValue.Value);
            Assert.False(document.IsChanging());
        }

        [Fact]
        public void EditSpiralStair_WithNoStairSelected_StartsNoCommand()
        {
            var document = Document3D();
            var node = new Node3D(document);
            document.Selection.Select(node);
            int objects = document.GetObjects().Count();

            Assert.Null(Send(document, Id("Bzh")));

            Assert.Equal(objects, document.GetObjects().Count());
            Assert.False(document.IsChanging());
        }

        [Fact]
        public void CreateSpiralStair_RebuiltTwice_ShowsOnePreview_AndEndingUnappliedLeavesNothing()
        {
            var document = Document3D();
            var node = new Node3D(document);
            var state = Send(document, Id("BzH"));
            Pick(state, node);

            // the rebuild key twice: the first preview is replaced, not doubled
            Key(state, 'R');
            Key(state, 'R');
            Assert.Single(document.GetObjects().OfType<Fragment3D>(), f => f.GetAttributes().HaveAttribute("LazyString180"));

            // Enter without applying: the command ends and its change block is cancelled
            Key(state, 10001);
            Assert.DoesNotContain(state, States);
            Assert.DoesNotContain(document.GetObjects().OfType<Fragment3D>(), f => f.GetAttributes().HaveAttribute("LazyString180"));
            Assert.False(document.IsChanging());
        }

        [Fact]
        public void CreateSpiralStair_QuarterTurnsBeforeTheBase_AreCountedModuloFour_AndTurnTheStairsLcs()
        {
            var document = Document3D();
            var node = new Node3D(document);
            var state = Send(document, Id("BzH"));

            // five quarter turns about Z before there is an LCS: four make a full turn, one is left
            for (int turn = 0; turn < 5; turn++)
                Key(state, 'Z');
            Pick(state, node);
            Key(state, 1014);
            Key(state, 10001);

            var rotations = Stair(document).TargetLCS.Transformations.GetBaseTransfGroupAt(0).Rotations;
            var rotation = Assert.Single(rotations);
            Assert.Equal(TransformationCoordinate.Z, rotation.Key);
            Assert.Equal(90, rotation.Value.Value);
        }
    }
}
