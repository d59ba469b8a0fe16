using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using App.Commands;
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
