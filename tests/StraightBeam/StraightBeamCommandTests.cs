using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using App.Commands;
using App.Selection;
using D;
using SteelPlugin.Tests.Start;
using TFlex;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace SteelPlugin.Tests.StraightBeam
{
    /// <summary>
    /// 038's straight beam from the start (its module marked, its plug-in an IDocumentHost): a beam placed between two
    /// picked points with the profile chosen in its properties window, and at a picked coordinate system.
    /// </summary>
    [Collection("AppPaths")]
    public class StraightBeamCommandTests : IClassFixture<StartedPlugin>
    {
        private static readonly int Place = CommandCodes.Code04;
        private readonly StartedPlugin started;

        public StraightBeamCommandTests(StartedPlugin started) => this.started = started;

        private IDocumentHost Host => started.Container.ResolveAll<IDocumentHost>().Single(h => h.GetType().FullName == "App.Fragments.FragmentCommand");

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
            var plugin = (MainPlugin)typeof(ApplicationModule).GetProperty("MainPlugin", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Host);
            var states = (Stack<object>)typeof(MainPlugin).GetField("stateStack", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(plugin);
            return states.Count == 0 ? null : states.Peek() as CommandState;
        }

        private static void Press(CommandState state, KeyCode code, ModelObject picked = null) =>
            state.OnKeyPressed(new KeyEventArgs { Code = code, State = KeyEventArgs.KeyState.KeyUp, SelectedObject = picked });

        /// <summary>The controls of the command's properties window, through its grids.</summary>
        private static IEnumerable<BaseControl> Controls(CommandState state)
        {
            var open = new Stack<BaseControl>(state.PropertiesWindow.Forms.SelectMany(f => f.Controls));
            while (open.Count > 0)
            {
                var control = open.Pop();
                yield return control;
                foreach (var child in (control as FrameControl)?.Children ?? new List<BaseControl>())
                    open.Push(child);
                if (control is GridControl grid)
                    for (int row = 0; row < grid.RowCount; row++)
                        for (int column = 0; column < grid.ColumnCount; column++)
                            if (grid.GetControl(row, column) != null)
                                open.Push(grid.GetControl(row, column));
            }
        }

        private static Node3D Node(Document document, double x, double y, double z)
        {
            var node = new Node3D(document);
            node.Geometry.Point = new BasePoint3D(x, y, z);
            return node;
        }

        /// <summary>A profile of the catalogue whose drawing holds the beam's length variable, as a profile's drawing does.</summary>
        internal sealed class BeamProfile : IDisposable
        {
            public readonly string File = Path.GetFullPath("straight-beam-job-" + Guid.NewGuid().ToString("N") + ".grb");
            public readonly Status.SteelSection Profile;
            private readonly Document drawing;
            private readonly Profiles.IRecordRepository catalogue;

            public BeamProfile(StartedPlugin started)
            {
                catalogue = started.Container.Resolve<Profiles.IRecordRepository>();
                System.IO.File.WriteAllText(File, string.Empty);
                drawing = Application.OpenDocument(File, new OpenDocumentOptions());
                drawing.CreateRealVariable(FeatureHandle.LengthVariable, 1000);
                Profile = new Status.SteelSection(1, Guid.NewGuid(), File);
                catalogue.Add(Profile);
            }

            /// <summary>The profile leaves the catalogue (one for the process) with its drawing.</summary>
            public void Dispose()
            {
                catalogue.Remove(Profile);
                drawing.Close();
                System.IO.File.Delete(File);
            }
        }

        internal static double Length(Fragment3D beam) => beam.GetVariableValue(FeatureHandle.LengthVariable, false).RealValue.Value;

        private static void Choose(CommandState state, Status.SteelSection profile)
        {
            SelectControl profiles = Controls(state).OfType<SelectControl>().Single(c => c.Name == "profiles");
            profiles.SelectedItem = profiles.Items.Single(i => i.Name == profile.Guid.ToString());
        }

        /// <summary>A beam placed by the command between two picked nodes, with the profile chosen in its window; F5 keeps it.</summary>
        private Fragment3D PlaceBeam(Document document, Status.SteelSection profile, Node3D start, Node3D end)
        {
            CommandState state = Send(document, Place);
            Choose(state, profile);
            Press(state, KeyCode.None, start);
            Press(state, KeyCode.E);
            Press(state, KeyCode.None, end);
            Press(state, KeyCode.F5);
            Press(state, KeyCode.Escape);
            return document.GetObjects().OfType<Fragment3D>().Last();
        }

        [Fact]
        public void ABeamIsPlacedBetweenTwoPickedPointsWithTheChosenProfile()
        {
            // in the ribbon's beams group, and refused unlicensed
            var tab = Application.ActiveMainWindow.RibbonBar.Tabs.Single();
            Assert.Contains(Place, tab.Groups.Single(g => g.Caption == ResourceStrings.TooltipText).Buttons);
            Assert.False(started.Plugin.RunCommand(started.Document, Place));

            using (var beamProfile = new BeamProfile(started))
            {
                // behind the check: the command id as the host sends it, on a 3D document with two nodes
                var document = Document3D();
                Node3D start = Node(document, 0, 0, 0), end = Node(document, 0.3, 0.4, 0);
                CommandState state = Send(document, Place);
                Assert.Equal("LcsPlacementCommand", state.GetType().Name);

                // the profile chosen in the properties window's section panel; the start point picked, then the end point
                // (E): the beam runs from the one to the other; F5 keeps it
                Choose(state, beamProfile.Profile);
                Press(state, KeyCode.None, start);
                Press(state, KeyCode.E);
                Press(state, KeyCode.None, end);
                Press(state, KeyCode.F5);
                Press(state, KeyCode.Escape);

                Fragment3D beam = document.GetObjects().OfType<Fragment3D>().Single();
                Assert.Equal(beamProfile.File, beam.FilePath);
                LCSGeometry axes = beam.TargetLCS.Geometry;
                Assert.Equal((0.0, 0.0, 0.0), (axes.Origin.X, axes.Origin.Y, axes.Origin.Z));
                Assert.Equal(0.6, axes.DirectionX.X, 9);
                Assert.Equal(0.8, axes.DirectionX.Y, 9);
                // 0.5 model units (m) are 500 in the document's units (mm)
                Assert.Equal(500, Length(beam), 6);
            }
        }

        [Fact]
        public void ABeamIsPlacedAtAPickedCoordinateSystemWithTheLengthGiven()
        {
            using (var beamProfile = new BeamProfile(started))
            {
                // a coordinate system at (1, 0, 0), its X along the model's Y
                var document = Document3D();
                var lcs = new PointsLCS(document) { PointToOrigin = new BasePoint3D(1, 0, 0), PointToAxisX = new BasePoint3D(1, 1, 0) };
                lcs.Regenerate(false);
                CommandState state = Send(document, Place);
                Choose(state, beamProfile.Profile);

                // the length given in the window, then the coordinate system picked: the beam is fixed by it
                Controls(state).OfType<NumericInputControl>().Single().Value = 750;
                Press(state, KeyCode.None, lcs);
                Press(state, KeyCode.F5);
                Press(state, KeyCode.Escape);

                Fragment3D beam = document.GetObjects().OfType<Fragment3D>().Single();
                Assert.Equal(beamProfile.File, beam.FilePath);
                Assert.Same(lcs, beam.TargetLCS);
                LCSGeometry axes = beam.TargetLCS.Geometry;
                Assert.Equal((1.0, 0.0, 0.0), (axes.Origin.X, axes.Origin.Y, axes.Origin.Z));
                Assert.Equal(1.0, axes.DirectionX.Y, 9);
                Assert.Equal(750, Length(beam), 6);
            }
        }

        [Fact]
        public void TheLengthFieldStaysOpenAfterALengthIsGiven()
        {
            using (var beamProfile = new BeamProfile(started))
            {
                CommandState state = Send(Document3D(), Place);
                Choose(state, beamProfile.Profile);
                NumericInputControl length = Controls(state).OfType<NumericInputControl>().Single();

                length.Value = 750;
                Assert.True(length.IsEnabled);
                Press(state, KeyCode.Escape);
            }
        }

        [Fact]
        public void TheBeamsPickedAreGivenTheProfileChosenInTheirPropertiesWindow()
        {
            using (var first = new BeamProfile(started))
            using (var second = new BeamProfile(started))
            {
                var document = Document3D();
                Fragment3D a = PlaceBeam(document, first.Profile, Node(document, 0, 0, 0), Node(document, 1, 0, 0));
                Fragment3D b = PlaceBeam(document, first.Profile, Node(document, 0, 1, 0), Node(document, 0, 1, 0.5));
                LCS aLcs = a.TargetLCS, bLcs = b.TargetLCS;

                // both beams selected: the context menu offers their edit (and no move, which takes one beam)
                document.Selection.Select(a);
                document.Selection.Select(b);
                var menu = new TrackingContextPopupMenuEventArgs { Document = document };
                Host.OnPopupMenuShowing(menu);
                Assert.Contains(menu.Menu.Items, item => item.Key == CommandCodes.Code06);
                Assert.DoesNotContain(menu.Menu.Items, item => item.Key == CommandCodes.Code05);

                // the edit command: its properties window shows the beams' profile; another chosen there is given to both,
                // and Enter keeps it
                CommandState state = Send(document, CommandCodes.Code06);
                Assert.Equal("BeamPropertiesWindow", state.PropertiesWindow.GetType().Name);
                SelectControl profiles = Controls(state).OfType<SelectControl>().Single(c => c.Name == "profiles");
                Assert.Equal(first.Profile.Guid.ToString(), profiles.SelectedItem.Name);
                Choose(state, second.Profile);
                Press(state, KeyCode.ENTER);

                // each beam is a fragment of the new profile where it stood: fixed by its coordinate system, its length kept
                Fragment3D[] beams = document.GetObjects().OfType<Fragment3D>().ToArray();
                Assert.Equal(2, beams.Length);
                Assert.All(beams, beam => Assert.Equal(second.File, beam.FilePath));
                Assert.Equal(1000, Length(beams.Single(beam => beam.TargetLCS == aLcs)), 6);
                Assert.Equal(500, Length(beams.Single(beam => beam.TargetLCS == bLcs)), 6);
            }
        }

        [Fact]
        public void MovingOneBeam_DisablesItsSecondTile_AndLeavesTheFirstEnabled()
        {
            using (var beamProfile = new BeamProfile(started))
            {
                // one beam selected: the context menu offers its move, which edits it in the placement command
                var document = Document3D();
                Fragment3D beam = PlaceBeam(document, beamProfile.Profile, Node(document, 0, 0, 0), Node(document, 1, 0, 0));
                document.Selection.Select(beam);
                var menu = new TrackingContextPopupMenuEventArgs { Document = document };
                Host.OnPopupMenuShowing(menu);
                CommandState state = Send(document, CommandCodes.Code05);

                // the object panel's tiles (its rows 0 and 1): the second is disabled, the first stays enabled
                GridControl tiles = Controls(state).OfType<GridControl>().Single(g => g.RowCount == 5);
                Assert.True(tiles.GetControl(0, 0).IsEnabled);
                Assert.False(tiles.GetControl(1, 0).IsEnabled);
                Press(state, KeyCode.Escape);
            }
        }

        [Fact]
        public void EndBeforeAStartPointIsPassedOver_SoThePickStartsTheBeam()
        {
            using (var beamProfile = new BeamProfile(started))
            {
                // E before any beam is started is passed over: the next pick is still the start point
                var document = Document3D();
                CommandState state = Send(document, Place);
                Choose(state, beamProfile.Profile);
                Press(state, KeyCode.E);
                Press(state, KeyCode.None, Node(document, 0.2, 0, 0));
                Press(state, KeyCode.F5);
                Press(state, KeyCode.Escape);

                Fragment3D beam = document.GetObjects().OfType<Fragment3D>().Single();
                Assert.Equal(0.2, beam.TargetLCS.Geometry.Origin.X, 9);
            }
        }
    }
}
