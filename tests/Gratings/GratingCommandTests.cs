using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using App.Commands;
using SteelPlugin.Tests.Start;
using TFlex;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Xunit;
using Forms = System.Windows.Forms;

namespace SteelPlugin.Tests.Gratings
{
    /// <summary>
    /// 046's grating commands from the start (its module marked, its plug-in an IDocumentHost): a grating made from picked
    /// points and the plug-in's template, placed at their LCS; placement at an LCS with nothing picked; placed gratings
    /// rotated from the context menu's command.
    /// </summary>
    [Collection("AppPaths")]
    public class GratingCommandTests
    {
        private static readonly int Make = CommandCodes.Code339;
        private static readonly int Start = CommandCodes.Code340;
        private static readonly int Rotate = CommandCodes.Code341;
        private readonly StartedPlugin started;

        public GratingCommandTests(StartedPlugin started) => this.started = started;

        private IDocumentHost Host => started.Container.ResolveAll<IDocumentHost>().Single(h => h.GetType().FullName == "App.Settings.GridPlugin");

        /// <summary>A hidden text of 046's string table (decoded by its own table).</summary>
        private static string Text(string name) => (string)typeof(MainPlugin).Assembly.GetType("App.Settings.Localization.StringTable").GetMethod(name).Invoke(null, null);

        private static Document Document3D()
        {
            var document = Application.NewDocument();
            document.ActiveView = new View3D();
            return document;
        }

        /// <summary>The command the host sent, as the plug-in's state stack holds it (the host keeps no list of running commands).</summary>
        private CommandState Send(Document document, int id)
        {
            new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, id);
            return Running();
        }

        /// <summary>The command running last, as the plug-in's state stack holds it.</summary>
        private CommandState Running()
        {
            var plugin = (MainPlugin)Host.GetType().GetField("context", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Host);
            var states = (Stack<object>)typeof(MainPlugin).GetField("stateStack", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(plugin);
            return states.Count == 0 ? null : states.Peek() as CommandState;
        }

        /// <summary>What the placement command was handed (038's command keeps it in its fields).</summary>
        private static T Field<T>(object command, string name) => (T)command.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(command);

        private static Node3D Node(Document document, double x, double y, double z)
        {
            var node = new Node3D(document);
            node.Geometry.Point = new BasePoint3D(x, y, z);
            document.Selection.Select(node);
            return node;
        }

        /// <summary>Runs the action, answering the modal dialogs it shows with OK.</summary>
        private static void Answering(Action action)
        {
            var timer = new Forms.Timer { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                foreach (Forms.Form form in Forms.Application.OpenForms.Cast<Forms.Form>().ToArray())
                    if (form.Modal)
                        form.DialogResult = Forms.DialogResult.OK;
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
            }
        }

        /// <summary>Records the documents the host makes (as a plug-in is told of them).</summary>
        private sealed class NewDocuments : Plugin, IDisposable
        {
            public readonly List<Document> Made = new List<Document>();

            public NewDocuments() : base(null) { }

            protected override void NewDocumentCreatedEventHandler(DocumentEventArgs args) => Made.Add(args.Document);

            public void Dispose() => Application.Plugins.Remove(this);
        }

        /// <summary>The plug-in's user folders (favourites too) in a folder of the test's own, its grating template beside the plug-in (a page of the template's name).</summary>
        private sealed class GratingFiles : IDisposable
        {
            private readonly string userFolder = A.AppPaths.b;
            private readonly string favorites = A.AppPaths.I;
            public readonly string Root = Path.Combine(Path.GetTempPath(), "gratings-" + Guid.NewGuid().ToString("N"));
            public readonly string Template = Path.Combine(Path.GetDirectoryName(typeof(MainPlugin).Assembly.Location), "g");

            public GratingFiles()
            {
                A.AppPaths.b = Root;
                A.AppPaths.I = Path.Combine(Root, "I");
                var template = Application.NewDocument();
                new Page(template) { Name = Text("GetString105") };
                template.SaveAs(Template);
            }

            /// <summary>The folder the gratings are saved in.</summary>
            public string Gratings => Path.Combine(Root, "f");

            public void Dispose()
            {
                A.AppPaths.b = userFolder;
                A.AppPaths.I = favorites;
                File.Delete(Template);
                if (Directory.Exists(Root))
                    Directory.Delete(Root, true);
            }
        }

        [Fact]
        public void TheGratingCommandsStandInTheRibbonAndAreRefusedUnlicensed()
        {
            var tab = Application.ActiveMainWindow.RibbonBar.Tabs.Single();
            Assert.Contains(Make, tab.Groups.Single(g => g.Caption == ResourceStrings.HintText).Buttons);
            Assert.Contains(Host.FindCommands(ResourceStrings.HintText), label => label.Index == Make);
            foreach (int id in new[] { Make, Start, Rotate })
            {
                Assert.True(started.Plugin.Commands.ContainsKey(id));
                Assert.False(started.Plugin.RunCommand(started.Document, id));
            }

            // the grating and start commands are enabled with a document open, not without
            var withDocument = new CommandUI(Make) { Document = Document3D() };
            Host.BindCommandUI(withDocument);
            Assert.True(withDocument.Enabled);
            var none = new CommandUI(Start) { Document = null };
            Host.BindCommandUI(none);
            Assert.False(none.Enabled);
        }

        [Fact]
        public void FourPickedPointsMakeAGratingFromTheTemplatePlacedAtTheirLcs()
        {
            using (var files = new GratingFiles())
            using (var made = new NewDocuments())
            {
                // a 1 x 0.6 m rectangle turned a quarter about Z: its first side runs along the world's Y
                var document = Document3D();
                Node(document, 2, 1, 0);
                Node(document, 2, 2, 0);
                Node(document, 1.4, 2, 0);
                Node(document, 1.4, 1, 0);

                Answering(() => Send(document, Make));
                CommandState running = Running();

                // the grating document: made from the template, its outline drawn on the template's page (millimetres, in the
                // plane of the points from the first one), saved in the gratings folder under the name the dialog proposed
                string saved = Path.Combine(files.Gratings, "1.grb");
                Assert.True(File.Exists(saved));
                Document grating = made.Made.Single(d => d.FileName == Path.GetFullPath(saved));
                Outline outline = grating.GetOutlines().Single();
                Assert.Equal(Text("GetString105"), outline.Page.Name);
                Assert.Equal(new[] { (0.0, 0.0), (1000.0, 0.0), (1000.0, 600.0), (0.0, 600.0), (0.0, 0.0) },
                    outline.GetPoints().Select(p => (Math.Round(p.X, 6), Math.Round(p.Y, 6))));
                Assert.True(grating.IsDisposed);

                // the points' LCS in the model (origin at the first, X to the second, Y to the third), and the placement of
                // the saved grating there started, from the first point
                PointsLCS lcs = document.GetObjects().OfType<PointsLCS>().Single();
                Assert.Equal((2.0, 1.0, 0.0), (lcs.PointToOrigin.X, lcs.PointToOrigin.Y, lcs.PointToOrigin.Z));
                Assert.Equal((2.0, 2.0), (lcs.PointToAxisX.X, lcs.PointToAxisX.Y));
                Assert.Equal((1.4, 2.0), (lcs.PointToAxisY.X, lcs.PointToAxisY.Y));
                Assert.Equal("LcsPlacementCommand", running.GetType().Name);
                Assert.Equal(Path.GetFullPath(saved), Path.GetFullPath(Field<string>(running, "targetName")));
                Assert.Same(lcs, Field<PointsLCS>(running, "pointsLcs"));
                Assert.Same(document.Selection.GetAllObjects()[0], Field<ModelObject>(running, "targetObject"));
                Assert.Same(document, Application.ActiveDocument);

                // the placement goes on to the grating: its fragment of the saved file fixed at the points' LCS, at the first
                // point, its X axis towards the second and its Y towards the third, in the placement's change block
                Fragment3D placed = document.GetObjects().OfType<Fragment3D>().Single();
                Assert.Equal(Path.GetFullPath(saved), Path.GetFullPath(placed.FilePath));
                Assert.Same(lcs, placed.TargetLCS);
                LCSGeometry at = placed.TargetLCS.Geometry;
                Assert.Equal((2.0, 1.0, 0.0), (at.Origin.X, at.Origin.Y, at.Origin.Z));
                Assert.Equal((0.0, 1.0, 0.0), (Math.Round(at.DirectionX.X, 9), Math.Round(at.DirectionX.Y, 9), Math.Round(at.DirectionX.Z, 9)));
                Assert.Equal((-1.0, 0.0, 0.0), (Math.Round(at.DirectionY.X, 9), Math.Round(at.DirectionY.Y, 9), Math.Round(at.DirectionY.Z, 9)));
                Assert.True(document.IsChanging());

                // F5 commits it and saves the panel's beam favourite: the default one's profile is not in the shipped
                // catalogue, so a profile is chosen in the panel first
                var element = running.PropertiesWindow.Forms.SelectMany(f => f.Controls).OfType<GridControl>().Single(g => g.Name == "ElementPanel");
                ((SelectControl)element.GetControl(0, 0)).SelectedIndex = 0;
                int steps = document.UndoSteps.Count;
                running.OnKeyPressed(new KeyEventArgs { Code = KeyCode.F5, State = KeyEventArgs.KeyState.KeyUp });
                // the placement's change block ended (one undo step), and a fresh one is open for the next placement
                Assert.Equal(steps + 1, document.UndoSteps.Count);
                Assert.True(document.IsChanging());
                Assert.Same(placed, document.GetObjects().OfType<Fragment3D>().Single());
            }
        }

        [Fact]
        public void PointsOnOneLineMakeNoGratingAndOnePickedPointPlacesAtAnLcs()
        {
            using (var files = new GratingFiles())
            {
                // three points on one line enclose nothing: the outline is refused, no grating document is made
                var document = Document3D();
                Node(document, 0, 0, 0);
                Node(document, 1, 0, 0);
                Node(document, 2, 0, 0);
                using (var made = new NewDocuments())
                {
                    Answering(() => Send(document, Make));
                    Assert.Empty(made.Made);
                }
                Assert.False(Directory.Exists(files.Gratings) && Directory.GetFiles(files.Gratings).Any());

                // with fewer than three points picked, the command places at an LCS from the picked one
                var other = Document3D();
                Node3D picked = Node(other, 0, 0, 0);
                Send(other, Make);
                Assert.Equal("LcsPlacementCommand", Running().GetType().Name);
                Assert.Same(picked, Field<ModelObject>(Running(), "targetObject"));
                Assert.Null(Field<string>(Running(), "targetName"));

                // with nothing picked, placement at an LCS the user picks
                var empty = Document3D();
                Send(empty, Make);
                Assert.Equal("LcsPlacementCommand", Running().GetType().Name);
                Assert.Null(Field<ModelObject>(Running(), "targetObject"));
            }
        }

        [Fact]
        public void WithoutItsTemplateFourPickedPointsMakeNoGrating()
        {
            using (var files = new GratingFiles())
            {
                // the plug-in's template is missing: no grating document is made, saved or placed
                File.Delete(files.Template);
                var document = Document3D();
                Node(document, 0, 0, 0);
                Node(document, 1, 0, 0);
                Node(document, 1, 0.6, 0);
                Node(document, 0, 0.6, 0);
                using (var made = new NewDocuments())
                {
                    Answering(() => Send(document, Make));
                    Assert.Empty(made.Made);
                }
                Assert.False(Directory.Exists(files.Gratings) && Directory.GetFiles(files.Gratings).Any());
                Assert.Empty(document.GetObjects().OfType<Fragment3D>());
            }
        }

        [Fact]
        public void TheStartDialogMakesANewGratingDocumentFromTheTemplate()
        {
            using (var files = new GratingFiles())
            using (var made = new NewDocuments())
            {
                Answering(() => new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(Document3D(), Start));
                string saved = Path.GetFullPath(Path.Combine(files.Gratings, "1.grb"));
                Assert.True(File.Exists(saved));
                Document grating = made.Made.Single(d => d.FileName == saved);
                Assert.Contains(grating.GetPages(), p => p.Name == Text("GetString105"));

                // a second start proposes the next free name
                Answering(() => new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(Document3D(), Start));
                Assert.True(File.Exists(Path.Combine(files.Gratings, "2.grb")));
            }
        }

        [Fact]
        public void APlacedGratingIsRotatedFromTheContextMenu()
        {
            using (var files = new GratingFiles())
            {
                var document = Document3D();
                Directory.CreateDirectory(files.Gratings);
                var placement = new LCS(document);
                placement.Geometry.Origin = new BasePoint3D(2, 3, 0);
                var grating = new Fragment3D(Path.Combine(files.Gratings, "1.grb"), document);
                grating.FixByFragmentLCS(null, placement);
                var beam = new Fragment3D("IPE100.grb", document);

                // the context menu offers the rotation on a grating, not on another fragment
                var onGrating = new TrackingContextPopupMenuEventArgs { Document = document, Object = grating };
                Host.OnPopupMenuShowing(onGrating);
                Assert.Contains(onGrating.Menu.Items, item => item.Key == Rotate);
                var onBeam = new TrackingContextPopupMenuEventArgs { Document = document, Object = beam };
                Host.OnPopupMenuShowing(onBeam);
                Assert.Empty(onBeam.Menu.Items);

                // the command: the other fragment leaves the selection; Enter turns the grating a quarter about its LCS's Z
                document.Selection.Select(grating);
                document.Selection.Select(beam);
                CommandState rotation = Send(document, Rotate);
                Assert.Equal(new ModelObject[] { grating }, document.Selection.GetAllObjects());
                rotation.OnKeyPressed(new KeyEventArgs { Code = KeyCode.ENTER, State = KeyEventArgs.KeyState.KeyUp });
                Assert.NotSame(placement, grating.TargetLCS);
                Assert.Equal((2.0, 3.0, 0.0), (grating.TargetLCS.Geometry.Origin.X, grating.TargetLCS.Geometry.Origin.Y, grating.TargetLCS.Geometry.Origin.Z));
                Assert.Equal((0.0, 1.0, 0.0), (Math.Round(grating.TargetLCS.Geometry.DirectionX.X, 9), Math.Round(grating.TargetLCS.Geometry.DirectionX.Y, 9), Math.Round(grating.TargetLCS.Geometry.DirectionX.Z, 9)));
                Assert.Equal((0.0, 0.0, 1.0), (grating.TargetLCS.Geometry.DirectionZ.X, grating.TargetLCS.Geometry.DirectionZ.Y, grating.TargetLCS.Geometry.DirectionZ.Z));
            }
        }
    }
}
