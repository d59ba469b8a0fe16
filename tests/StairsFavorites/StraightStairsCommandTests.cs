using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using App.Commands;
using SteelPlugin.Tests.Start;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace SteelPlugin.Tests.StairsFavorites
{
    /// <summary>
    /// 009's straight stairs from the start: its plug-in (CommandHandler, bound by 009's FavoritesModule to 042's host
    /// interface) and the MeshTread command id sent behind the licence check on a stand-in 3D document.
    /// </summary>
    [Collection("AppPaths")]
    public class StraightStairsCommandTests : IClassFixture<StartedPlugin>
    {
        private static readonly int MeshTread = CommandCodes.Code346;

        private readonly StartedPlugin started;

        public StraightStairsCommandTests(StartedPlugin started) => this.started = started;

        private IDocumentHost Host => started.Container.ResolveAll<IDocumentHost>().Single(h => h.GetType().Name == "CommandHandler");

        private static Document Document3D()
        {
            var document = Application.NewDocument();
            document.ActiveView = new View3D();
            return document;
        }

        [Fact]
        public void MeshTreadRunsFromTheStartBehindTheLicence()
        {
            // in the ribbon group and menu 009's plug-in fills, and refused unlicensed
            var tab = Application.ActiveMainWindow.RibbonBar.Tabs.Single();
            Assert.Contains(MeshTread, tab.Groups.Single(g => g.Caption == ResourceStrings.HintText).Buttons);
            Assert.Contains(Host.FindCommands(ResourceStrings.HintText), label => label.Index == MeshTread);
            Assert.False(started.Plugin.RunCommand(started.Document, MeshTread));

            // behind the check: the command id as the host sends it. The tool command starts the coordinate-system
            // command over a new stairs model from the container's services (057's builder and calculators, the stair
            // catalogue's model context); it opens its change block and builds its preset editor panel, whose stair-type
            // picker is WPF (WPF does not run here): the start ends there.
            global::SteelPlugin.Tests.Stairs.StraightStairsBuildTests.WriteStairCatalogue();
            var document = Document3D();
            Application.ActiveDocument = document;
            Exception stop = Record.Exception(() => new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, MeshTread));
            Assert.True(stop is TypeLoadException, stop?.ToString());
            Assert.True(document.IsChanging());
            var plugin = (MainPlugin)Host.GetType().GetField("_documentController", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Host);
            var states = (Stack<object>)typeof(MainPlugin).GetField("stateStack", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(plugin);
            Assert.Contains(states, state => state.GetType().Name == "LcsTransformCommand");
            document.CancelChanges();
            while (states.Count > 0)
                states.Pop();
        }

        [Fact]
        public void TheCommandIsEnabledOnlyInA3DView()
        {
            var ui = new CommandUI(MeshTread) { Document = Application.NewDocument() };
            Host.BindCommandUI(ui);
            Assert.False(ui.Enabled);
            ui.Document = Document3D();
            Host.BindCommandUI(ui);
            Assert.True(ui.Enabled);
        }

        /// <summary>The command started on a document as above (its editor panel stops the start), and its state.</summary>
        private (object command, Stack<object> states) Start(Document document)
        {
            global::SteelPlugin.Tests.Stairs.StraightStairsBuildTests.WriteStairCatalogue();
            Application.ActiveDocument = document;
            Assert.Throws<TypeLoadException>(() => new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, MeshTread));
            var plugin = (MainPlugin)Host.GetType().GetField("_documentController", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Host);
            var states = (Stack<object>)typeof(MainPlugin).GetField("stateStack", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(plugin);
            return (states.Single(state => state.GetType().Name == "LcsTransformCommand"), states);
        }

        private static object Call(object target, string method, params object[] arguments) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, arguments);

        private static Node3D Node(Document document, double x, double z)
        {
            var node = new Node3D(document);
            node.Geometry.Point = new BasePoint3D(x, 0, z);
            return node;
        }

        [Fact]
        public void ThePresetModelBuildsTheStaircaseBetweenThePickedNodes()
        {
            // the flight's fragment file, with the height and step-count variables the builder writes (hidden names)
            string file = Path.GetFullPath(App.Utilities.ResourceKeys.TertiaryTitleSuffix);
            File.WriteAllText(file, string.Empty);
            Document source = Application.OpenDocument(file, new OpenDocumentOptions());
            source.CreateRealVariable("LazyString88", 0);
            source.CreateRealVariable("LazyString94", 0);
            var document = Document3D();
            var (command, states) = Start(document);
            try
            {
                // the placement pick's two nodes (3 m apart, the top 2 m up): the command writes the first flight's
                // height and length from them (in millimetres) and keeps their ids, as its placement pick does; then
                // its result is built through 057's builder in its change block
                Node3D bottom = Node(document, 0, 0), top = Node(document, 3, 2);
                Call(command, "SetPlacementAttributes", bottom, top);
                command.GetType().GetField("primaryObjectId", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(command, (ObjectId?)bottom.ObjectId);
                command.GetType().GetField("secondaryObjectId", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(command, (ObjectId?)top.ObjectId);
                Call(command, "GenerateResult");

                Fragment3D flight = document.GetObjects().OfType<Fragment3D>().Single(f => f.FilePath == App.Utilities.ResourceKeys.TertiaryTitleSuffix);
                Assert.Equal(2000, flight.GetVariableValue("LazyString88", false).RealValue.Value);
                var lcs = (LCS)command.GetType().GetField("lcs", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(command);
                Assert.Same(lcs, flight.TargetLCS);
                // the flight's coordinate system stands at the bottom node, its X axis pointing at the top node raised by
                // the flight's height (the builder moves its helper node up by it): from (0, 0, 0) towards (3, 0, 4)
                Assert.Equal(0.0, lcs.Geometry.Origin.X, 9);
                Assert.Equal(0.6, lcs.Geometry.DirectionX.X, 9);
                Assert.Equal(0.0, lcs.Geometry.DirectionX.Y, 9);
                Assert.Equal(0.8, lcs.Geometry.DirectionX.Z, 9);
            }
            finally
            {
                document.CancelChanges();
                states.Clear();
                source.Close();
                File.Delete(file);
            }
        }

        private static object Invoke(object target, string method, params object[] arguments) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, arguments);

        [Fact]
        public void ThePlacementPickTakesTheTwoNodesInTurn()
        {
            var document = Document3D();
            var (command, states) = Start(document);
            try
            {
                // the editor's placement button: the stair command goes on to its two-object pick, whose panel shows
                // a field for each node; picks fill the first field, then the second, in turn
                Call(command, "OnPickPlace", null, EventArgs.Empty);
                var pick = ((CommandState)command).Command.ActiveState;
                Assert.Equal("DualObjectPickCommand", pick.GetType().Name);
                Node3D bottom = Node(document, 0, 0), top = Node(document, 3, 2), elsewhere = Node(Application.NewDocument(), 1, 1);
                void Press(ModelObject picked) => pick.OnKeyPressed(new KeyEventArgs { State = KeyEventArgs.KeyState.KeyUp, SelectedObject = picked });

                Press(bottom);
                Press(elsewhere); // not the document's: the fields and the focus stay
                Press(top);

                // the first field's node is the pick's secondary object and the second's its primary (the stair command
                // places the flight from the secondary to the primary)
                Assert.Same(bottom, Invoke(pick, "GetSecondaryObject"));
                Assert.Same(top, Invoke(pick, "GetPrimaryObject"));
                Assert.Same(bottom, Invoke(pick.PropertiesWindow, "GetLeftSelection"));
                Assert.Same(top, Invoke(pick.PropertiesWindow, "GetRightSelection"));
            }
            finally
            {
                document.CancelChanges();
                states.Clear();
            }
        }
    }
}
