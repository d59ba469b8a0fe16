using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using App.Commands;
using WELBETOR.RalreRio.Plugins.Beams.Bended.Controls.Favorites;
using FragmentSelection;
using SteelPlugin.Tests.Start;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;
using Xunit;

namespace SteelPlugin.Tests.Commands
{
    /// <summary>051's "split rods", joined to the start as a sub-plug-in (its module marked, its plug-in an IDocumentHost).</summary>
    [Collection("AppPaths")]
    public class SplitRodsTests : IClassFixture<StartedPlugin>
    {
        private readonly StartedPlugin started;

        public SplitRodsTests(StartedPlugin started) => this.started = started;

        private IDocumentHost Host => started.Container.ResolveAll<IDocumentHost>().Single(h => h.GetType().Name == "View3DPlugin");

        private static Document Document3D()
        {
            var document = Application.NewDocument();
            document.ActiveView = new View3D();
            return document;
        }

        [Fact]
        public void SplitRodsRunsFromTheStartBehindTheLicence()
        {
            int id = CommandCodes.Code01;
            // in the ribbon's rod group, and refused unlicensed
            var tab = Application.ActiveMainWindow.RibbonBar.Tabs.Single();
            Assert.Contains(id, tab.Groups.Single(g => g.Caption == ResourceStrings.TooltipText).Buttons);
            Assert.False(started.Plugin.RunCommand(started.Document, id));

            // behind the check: the command id as the host sends it, on a line, an arc and a spline rod (the plug-in's rod
            // operations, as 049 keeps them) and a selected operation that is no rod. The rods stand for their fragments and
            // stay selected; the other operation is taken out of the selection, and the selection command starts in the 3D
            // view. Its properties panel's caption controls are WPF, so the start ends there.
            var document = Document3D();
            var rods = new[] { G.OperationStatus.Line, G.OperationStatus.Arc, G.OperationStatus.Spline }
                .Select(kind => new ExternalOperation(new Rod(kind, new Fragment3D("rod.grb", document)), document, null)).ToArray();
            var other = new Fragment3D("other.grb", document);
            foreach (var operation in rods.Cast<ModelObject>().Append(other))
                document.Selection.Select(operation);
            Assert.Throws<System.IO.FileNotFoundException>(() => new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, id));
            Assert.Equal(rods, document.Selection.GetAllObjects());
        }

        /// <summary>
        /// A straight rod of the plug-in in the document: its operation, whose fragment (a part with the beam's length
        /// variable) is fixed by an LCS at the rod's start (metres) with its X axis along the rod, the length given (mm).
        /// </summary>
        private static ExternalOperation StraightRod(Document document, string part, BasePoint3D start, ModelDirection run, double length)
        {
            if (!File.Exists(part))
            {
                File.WriteAllText(part, string.Empty);
                Application.OpenDocument(part, false).CreateRealVariable(D.FeatureHandle.LengthVariable, 0);
            }
            var lcs = new PointsLCS(document) { PointToOrigin = start, DirectionToAxisX = run, DirectionToAxisY = new ModelDirection(run.Y, -run.X, 0) };
            var fragment = new Fragment3D(part, document) { MaterialName = "S235JR" };
            fragment.FixByFragmentLCS(null, lcs);
            fragment.GetVariableValue(D.FeatureHandle.LengthVariable, true).RealValue = new Parameter(length);
            return new ExternalOperation(new Rod(G.OperationStatus.Line, fragment), document, null);
        }

        private static string Part() => Path.Combine(Path.GetTempPath(), "rod" + Guid.NewGuid().ToString("N") + ".grb");

        /// <summary>
        /// "Split rods" sent behind the licence check on a 3D document with the rod selected (3 m along X from (1, 0.5, 0)):
        /// the command, as the plug-in's state stack holds it, stopped at its properties panel.
        /// </summary>
        private CommandState SendOnRod(Document document, string part)
        {
            document.Selection.Select(StraightRod(document, part, new BasePoint3D(1, 0.5, 0), new ModelDirection(1, 0, 0), 3000));
            return Send(document);
        }

        /// <summary>"Split rods" sent behind the licence check on the document's selection: the command, stopped at its properties panel.</summary>
        private CommandState Send(Document document)
        {
            Assert.Throws<FileNotFoundException>(() => new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, CommandCodes.Code01));
            var plugin = Host.GetType().GetProperty("MainPlugin", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Host);
            return (CommandState)((Stack<object>)typeof(MainPlugin).GetField("stateStack", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(plugin)).Peek();
        }

        /// <summary>
        /// Objects picked in the 3D view, as a pick hands them on past the properties panel (whose list is WPF): into the
        /// command's set and to each of its rods.
        /// </summary>
        private static void Pick(CommandState command, params ModelObject[] picked)
        {
            var set = (SelectionSet)command.GetType().GetField("selectionSet", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(command);
            foreach (ModelObject modelObject in picked)
            {
                set.AddObject(modelObject);
                foreach (i.FragmentItem item in set.GetItems())
                    item.AddObject(modelObject);
            }
        }

        private static void Press(CommandState command, int key) =>
            command.OnKeyPressed(new KeyEventArgs { Code = (KeyCode)key, State = KeyEventArgs.KeyState.KeyDown });

        private const int ObjectKey = 65, ApplyKey = 1014, CancelKey = 1021;

        private static Workplane PlaneAcrossX(Document document, double x)
        {
            var plane = new Workplane(document);
            plane.Geometry.Plane = new ModelPlane(new BasePoint3D(x, 0, 0), new BaseDirection(1, 0, 0), new BaseDirection(0, 1, 0));
            return plane;
        }

        private static List<Fragment3D> Pieces(Document document, string part) =>
            document.GetObjects().OfType<Fragment3D>().Where(f => f.FilePath == part).OrderBy(f => f.TargetLCS.Geometry.Origin.X).ToList();

        private static double Length(Fragment3D fragment) => fragment.GetVariableValue(D.FeatureHandle.LengthVariable, false).RealValue.Value;

        [Fact]
        public void ARodPickedAndTwoObjectsCuttingItGiveThreePiecesAlongItsAxisInOneUndoStep()
        {
            var document = Document3D();
            string part = Part();
            var command = SendOnRod(document, part);

            // a work plane across the rod at x 1.5 and another rod crossing it at x 2.5 picked: the command marks both places
            var crossing = StraightRod(document, Part(), new BasePoint3D(2.5, 0, 0), new ModelDirection(0, 1, 0), 1000);
            Pick(command, PlaneAcrossX(document, 1.5), crossing);
            Press(command, ObjectKey);
            var marks = DecorationManager.GetManager(document).Decorations.OfType<DecorationPoint>().Select(d => d.Point).ToList();
            Assert.Equal(new[] { 1.5, 2.5 }, marks.Select(p => (double)p.X).OrderBy(x => x));
            Assert.All(marks, p => Assert.Equal(0.5, p.Y, 6));

            // applied: three pieces of the rod's file and material, 500, 1000 and 1500 long (the rod's 3000), each fixed at
            // its start on the rod's axis and running along it, made in one undo step
            int steps = document.UndoSteps.Count;
            Press(command, ApplyKey);
            var pieces = Pieces(document, part);
            Assert.Equal(new[] { 500d, 1000, 1500 }, pieces.Select(Length));
            Assert.Equal(new[] { 1, 1.5, 2.5 }, pieces.Select(p => p.TargetLCS.Geometry.Origin.X));
            Assert.All(pieces, p =>
            {
                Assert.Equal(0.5, p.TargetLCS.Geometry.Origin.Y, 9);
                Assert.Equal(0, p.TargetLCS.Geometry.Origin.Z, 9);
                Assert.Equal(1, p.TargetLCS.Geometry.DirectionX.X, 9);
                Assert.Equal("S235JR", p.MaterialName);
            });
            Assert.Equal(steps + 1, document.UndoSteps.Count);
            Assert.False(document.IsChanging());
            Assert.Empty(DecorationManager.GetManager(document).Decorations);
        }

        [Fact]
        public void ObjectsOffTheRodSplitNothing()
        {
            var document = Document3D();
            string part = Part();
            var command = SendOnRod(document, part);

            // a node beside the axis, a plane past the rod's end, a rod whose axis line crosses it beyond that rod's own end
            var node = new Node3D(document);
            node.Geometry.Point = new BasePoint3D(2, 0.6, 0);
            var apart = StraightRod(document, Part(), new BasePoint3D(2, 1, 0), new ModelDirection(0, 1, 0), 1000);
            Pick(command, node, PlaneAcrossX(document, 5), apart);
            Press(command, ObjectKey);
            Assert.Empty(DecorationManager.GetManager(document).Decorations);

            Press(command, ApplyKey);
            Assert.Equal(new[] { 3000d }, Pieces(document, part).Select(Length));
        }

        [Fact]
        public void CancelLeavesTheDocumentAsItWas()
        {
            var document = Document3D();
            string part = Part();
            var command = SendOnRod(document, part);
            Pick(command, PlaneAcrossX(document, 2));
            var objects = document.GetObjects().ToList();
            int steps = document.UndoSteps.Count;

            Press(command, CancelKey);
            Assert.Equal(objects, document.GetObjects());
            Assert.Equal(new[] { 3000d }, Pieces(document, part).Select(Length));
            Assert.Equal(steps, document.UndoSteps.Count);
            Assert.Empty(DecorationManager.GetManager(document).Decorations);
        }

        /// <summary>
        /// 036's bent beam, placed as a user does (the favourite of the catalogue's first profile, three nodes picked, OK):
        /// an arc bend by S (500, 200, 300), E (1700, 1100, 300) and M (875, 950, 300) mm, whose circle has its centre at
        /// (1437.5, 200, 300) mm and the radius 937.5; the arc runs from S at 180 degrees about the centre through M at
        /// 126.87 to E at 73.74, a sweep of 106.26 degrees. Its operation is selected.
        /// </summary>
        private ExternalOperation BentBeam(Document document)
        {
            var store = AppBootstrap.FavoriteRepositoryFactory.CreateRepository<BendedMetalFavoriteItemPayload>(started.Container, (string)typeof(global::BendedMetalFavorites.BendFavoriteLoader).Assembly.GetType("Resources.StringTable").GetMethod("Resource7").Invoke(null, null));
            foreach (var left in store.GetAll().Where(f => f.Name == "split").ToList())
                store.MoveUp(left);
            store.Add(new WELBETOR.RalreRio.Favorites.Domain.FavoriteItem<BendedMetalFavoriteItemPayload>("split", new BendedMetalFavoriteItemPayload { BeamProfileGuid = started.Profiles[0].Guid, Material = "S235" }) { IsLastValues = true });
            new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, CommandCodes.Code22);
            var ribbon = started.Container.ResolveAll<IDocumentHost>().Single(h => h.GetType().Name == "RibbonPlugin");
            var plugin = ribbon.GetType().GetProperty("MainPlugin", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ribbon);
            var state = ((Stack<object>)typeof(MainPlugin).GetField("stateStack", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(plugin)).OfType<CommandState>().First();
            foreach (var mm in new[] { new[] { 500d, 200, 300 }, new[] { 1700d, 1100, 300 }, new[] { 875d, 950, 300 } })
            {
                var node = new CoordinateNode3D(document) { X = new Parameter(mm[0]), Y = new Parameter(mm[1]), Z = new Parameter(mm[2]) };
                node.Regenerate(true);
                state.OnKeyPressed(new KeyEventArgs { Code = KeyCode.None, State = KeyEventArgs.KeyState.KeyUp, SelectedObject = node, Document = document });
            }
            state.OnKeyPressed(new KeyEventArgs { Code = (KeyCode)ApplyKey, State = KeyEventArgs.KeyState.KeyUp, Document = document });
            state.OnKeyPressed(new KeyEventArgs { Code = KeyCode.ESCAPE, State = KeyEventArgs.KeyState.KeyUp, Document = document });
            var bend = Bends(document).Single();
            document.Selection.Select(bend);
            return bend;
        }

        private static List<ExternalOperation> Bends(Document document) => document.GetObjects().OfType<ExternalOperation>().Where(o => o.TypeID == 1005).ToList();

        private static App.Extrusion.ArcBendOperation Arc(ExternalOperation bend) => (App.Extrusion.ArcBendOperation)bend.ConstObject;

        /// <summary>A work plane through the bent beam's centre, its normal (x, y, 0).</summary>
        private static Workplane PlaneThroughCentre(Document document, double x, double y)
        {
            var plane = new Workplane(document);
            plane.Geometry.Plane = new ModelPlane(new BasePoint3D(1.4375, 0.2, 0.3), new BaseDirection(x, y, 0), new BaseDirection(0, 0, 1));
            return plane;
        }

        /// <summary>The point of the bent beam's circle at the angle (degrees) about its centre, in metres.</summary>
        private static BasePoint3D OnArc(double degrees) =>
            new BasePoint3D(1.4375 + 0.9375 * Math.Cos(degrees * Math.PI / 180), 0.2 + 0.9375 * Math.Sin(degrees * Math.PI / 180), 0.3);

        private static void AssertMarks(Document document, params BasePoint3D[] expected)
        {
            var marks = DecorationManager.GetManager(document).Decorations.OfType<DecorationPoint>().Select(d => d.Point).OrderBy(p => p.X).ToList();
            Assert.Equal(expected.Length, marks.Count);
            foreach (var (mark, point) in marks.Zip(expected.OrderBy(p => p.X), (m, p) => (m, p)))
            {
                Assert.Equal(point.X, mark.X, 1e-6);
                Assert.Equal(point.Y, mark.Y, 1e-6);
                Assert.Equal(point.Z, mark.Z, 1e-6);
            }
        }

        [Fact]
        public void ABentBeamIsSplitAlongItsArcInOneUndoStep()
        {
            var document = Document3D();
            BentBeam(document);
            var command = Send(document);

            // a work plane through the centre and P, 40 degrees along the arc from S (at 140 degrees about the centre):
            // one mark, at P (719.33, 802.61, 300) mm; the plane's other meeting with the circle, at 320 degrees, is off the arc
            Pick(command, PlaneThroughCentre(document, Math.Cos(50 * Math.PI / 180), Math.Sin(50 * Math.PI / 180)));
            Press(command, ObjectKey);
            AssertMarks(document, OnArc(140));

            // applied: two arc bends on the same circle, S to P (40 degrees) and P to E (66.26), each with a fragment of
            // its own of the profile, its material the bend's, in one undo step
            int steps = document.UndoSteps.Count;
            Press(command, ApplyKey);
            var arcs = Bends(document).Select(Arc).OrderBy(a => a.GetFirstPoint().X).ToList();
            Assert.Equal(2, arcs.Count);
            Assert.Equal(40, arcs[0].GetSweepParameter().Value, 6);
            Assert.Equal(106.260205 - 40, arcs[1].GetSweepParameter().Value, 5);
            foreach (var (arc, start) in arcs.Zip(new[] { OnArc(180), OnArc(140) }, (a, p) => (a, p)))
            {
                Assert.Equal(937.5, arc.GetRadiusParameter().Value, 6);
                Assert.Equal(1.4375, arc.GetArcCenterPoint().X, 9);
                Assert.Equal(0.2, arc.GetArcCenterPoint().Y, 9);
                Assert.Equal(0.3, arc.GetArcCenterPoint().Z, 9);
                Assert.Equal(start.X, arc.GetFirstPoint().X, 9);
                Assert.Equal(start.Y, arc.GetFirstPoint().Y, 9);
                Assert.Equal("S235", arc.GetLcsBuilder().K());
            }
            var fragments = arcs.Select(a => a.GetDependentObjects().OfType<Fragment3D>().Single()).ToList();
            Assert.NotSame(fragments[0], fragments[1]);
            Assert.All(fragments, f => Assert.Equal(started.Profiles[0].FilePath, f.FilePath));
            Assert.Equal(steps + 1, document.UndoSteps.Count);
            Assert.False(document.IsChanging());
        }

        [Fact]
        public void APlaneMeetingTheCircleOffTheArcSplitsNothingAndCancelLeavesTheBend()
        {
            var document = Document3D();
            var bend = BentBeam(document);
            var command = Send(document);

            // a plane through the centre meeting the circle at 20 and 200 degrees: the arc runs from 180 down to 73.74
            Pick(command, PlaneThroughCentre(document, 0.342020, -0.939693));
            Press(command, ObjectKey);
            AssertMarks(document);

            var objects = document.GetObjects().ToList();
            Press(command, CancelKey);
            Assert.Equal(objects, document.GetObjects());
            Assert.Equal(new[] { bend }, Bends(document));
            Assert.Equal(106.260205, Arc(bend).GetSweepParameter().Value, 5);
        }

        [Fact]
        public void NodesOnTheArcAndRodsCrossingItMarkWhereTheyMeetIt()
        {
            var document = Document3D();
            BentBeam(document);
            var command = Send(document);

            // a node on the arc at 90 degrees and one off it, 0.9 m from the centre; a rod along Y through x 968.75 mm
            // crossing the circle at 120 degrees (y 1011.92 mm, between its ends) and at 240 (before its start); a rod along
            // Z through the arc's point at 150 degrees (it passes the arc's plane at z 300 mm)
            var on = new Node3D(document);
            on.Geometry.Point = OnArc(90);
            var off = new Node3D(document);
            off.Geometry.Point = new BasePoint3D(1.4375, 1.1, 0.3);
            var across = StraightRod(document, Part(), new BasePoint3D(0.96875, -1, 0.3), new ModelDirection(0, 1, 0), 2500);
            var upright = StraightRod(document, Part(), new BasePoint3D(OnArc(150).X, OnArc(150).Y, 0), new ModelDirection(0, 0, 1), 1000);
            Pick(command, on, off, across, upright);
            Press(command, ObjectKey);
            AssertMarks(document, OnArc(90), OnArc(120), OnArc(150));
        }

        [Fact]
        public void AnArcByCentreAndRadiusKeepsTheSweepToItsFirstSplit()
        {
            // an arc bend by centre and radius as 036's one-point way makes one: from (0, 0, 0), its direction X, radius
            // 500 mm, 90 degrees: its centre 0.5 m below the start (-Y), the arc turning about X from Y towards Z
            var document = Document3D();
            var arc = (App.Extrusion.ArcBendOperation)G.FragmentHelper.ShapeProvider.CreateVolatileObject(document);
            var profile = j.LcsBuilder.GetCurrent().S();
            profile.SetProfile(started.Profiles[0], "S235");
            arc.SetLcsBuilder(profile);
            arc.CreateLcsFragment();
            arc.SetReferenceDirection(new Direction(1, 0, 0));
            arc.ConfigureCenterRadius(new BasePoint3D(0, 0, 0), new Parameter(500), new Parameter(90));
            arc.RegenerateOperation(true);
            document.Selection.Select(arc.GetOperation());
            var command = Send(document);

            // the plane 0.25 m up meets the arc 30 degrees along it, at (0, -0.067, 0.25), and the circle again at 150
            var plane = new Workplane(document);
            plane.Geometry.Plane = new ModelPlane(new BasePoint3D(0, 0, 0.25), new BaseDirection(0, 0, 1), new BaseDirection(1, 0, 0));
            Pick(command, plane);
            Press(command, ObjectKey);
            var at30 = new BasePoint3D(0, -0.5 + 0.5 * Math.Cos(Math.PI / 6), 0.25);
            AssertMarks(document, at30);

            // the arc keeps 30 degrees; a bend by three points of the same radius runs on from there for 60
            Press(command, ApplyKey);
            Assert.Equal(30, arc.GetSweepParameter().Value, 6);
            var piece = Bends(document).Select(Arc).Single(a => a != arc);
            Assert.Equal(G.BendMode.ThreePoints, piece.GetBendMode());
            Assert.Equal(60, piece.GetSweepParameter().Value, 6);
            Assert.Equal(500, piece.GetRadiusParameter().Value, 6);
            Assert.Equal(at30.Y, piece.GetFirstPoint().Y, 9);
            Assert.Equal(at30.Z, piece.GetFirstPoint().Z, 9);
            Assert.Equal(-0.5, piece.GetArcCenterPoint().Y, 9);
            Assert.Equal(0, piece.GetArcCenterPoint().Z, 9);
        }

        /// <summary>A rod operation of the plug-in as the host keeps it (049's rod operations are not in the build).</summary>
        private sealed class Rod : J.IBendHost
        {
            private readonly G.OperationStatus kind;
            private readonly Fragment3D fragment;

            public Rod(G.OperationStatus kind, Fragment3D fragment)
            {
                this.kind = kind;
                this.fragment = fragment;
            }

            public G.OperationStatus GetOperationKind() => kind;

            public ModelObject GetOperation() => null;

            public ModelObject[] GetDependentObjects() => new ModelObject[] { fragment };
        }

        [Fact]
        public void SplitRodsIsEnabledOnlyInA3DViewAndLeavesOtherCommands()
        {
            var in3D = new CommandUI(CommandCodes.Code01) { Document = Document3D() };
            Host.BindCommandUI(in3D);
            Assert.True(in3D.Enabled);

            var noView = new CommandUI(CommandCodes.Code01) { Document = Application.NewDocument() };
            Host.BindCommandUI(noView);
            Assert.False(noView.Enabled);

            var none = new CommandUI(CommandCodes.Code01) { Document = null };
            Host.BindCommandUI(none);
            Assert.False(none.Enabled);

            var other = new CommandUI(CommandCodes.Code02) { Document = null };
            Host.BindCommandUI(other);
            Assert.True(other.Enabled);
        }

        [Fact]
        public void SelectionSetDropsItemsOfRemovedFragmentsAndObjectsByTheirIds()
        {
            var document = Application.NewDocument();
            var rodA = new Fragment3D("a.grb", document);
            var rodB = new Fragment3D("b.grb", document);
            var plane = new Fragment3D("plane.grb", document);
            var set = new SelectionSet();
            set.AddItem(new i.FragmentItem(rodA, null));
            set.AddItem(new i.FragmentItem(rodB, null));
            set.AddObject(plane);
            set.AddObject(plane);
            Assert.Single(set.GetObjects());

            // removing a fragment drops its item, nulls are skipped, objects stay
            set.RemoveObjects(new ModelObject[] { rodA, null });
            Assert.Equal(new[] { rodB }, set.GetItems().Select(item => item.GetFragment()));
            Assert.Single(set.GetObjects());

            // removing an object drops it from the set
            set.RemoveObjectsAndNotify(new ModelObject[] { plane });
            Assert.Empty(set.GetObjects());
            Assert.Single(set.GetItems());
        }
    }
}
