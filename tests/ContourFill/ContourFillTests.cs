using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using App.Commands;
using SteelPlugin.Tests.Start;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;
using Xunit;

namespace SteelPlugin.Tests.ContourFill
{
    /// <summary>
    /// 045's "fill a contour" from the start (its module marked, its plug-in an IDocumentHost) up to its properties panel
    /// (WPF), past it the calls of the running command, and its frame-filling engine as the command drives it: a path's
    /// closed contour in, the direction, the step and the rods' element set as its handlers set them, the rods made on
    /// Enter in one change block.
    /// </summary>
    [Collection("AppPaths")]
    public class ContourFillTests
    {
        private static readonly int Id = CommandCodes.Code338;
        private readonly StartedPlugin started;

        public ContourFillTests(StartedPlugin started) => this.started = started;

        private IDocumentHost Host => started.Container.ResolveAll<IDocumentHost>().Single(h => h.GetType().FullName == "App.Codes.View3DCommandPlugin");

        private static Document Document3D()
        {
            var document = Application.NewDocument();
            document.ActiveView = new View3D();
            return document;
        }

        /// <summary>A path through the points (model units: metres), as the host keeps its contour.</summary>
        private static Path3D Path(Document document, params Point3D[] points)
        {
            var edges = new ModelEdge[points.Length - 1];
            for (int i = 0; i < edges.Length; i++)
            {
                Direction run = points[i + 1] - points[i];
                edges[i] = new ModelEdge { Curve = new LineCurve(new Axis(points[i], run.NormalizedVector())), Interval = new BaseInterval(0, run.Length) };
                edges[i].Points.AddRange(new[] { points[i], points[i + 1] });
            }
            return new Path3D(document) { Geometry = new PathGeometry(null) { Contour = new ModelBodies(new ModelBody { Edges = edges }) } };
        }

        /// <summary>A closed rectangle of the sizes (metres) in the XY plane.</summary>
        private static Path3D Rectangle(Document document, double x = 1, double y = 0.6) => Path(document, new Point3D(0, 0, 0), new Point3D(x, 0, 0),
            new Point3D(x, y, 0), new Point3D(0, y, 0), new Point3D(0, 0, 0));

        /// <summary>
        /// The engine on a path's contour as the command's path pick makes it: its edges a body, its plane the first body's,
        /// the command's document context, the element the panel starts with (the catalogue's first profile).
        /// </summary>
        private i.ContourEditor Editor(Document document, Path3D path, E.DocumentContext context = null)
        {
            var bodies = (ModelBodies)path.Geometry.Contour;
            var edges = bodies.Select(body => body.Edges.Cast<BaseEdge>().ToList()).ToList();
            var editor = new i.ContourEditor(context ?? new E.DocumentContext(), edges, new Plane(((BaseBody)bodies[0]).PlaneIfWire.Plane),
                i.ContourEditor.ContourMode.Default, a.UnitScale.GetWorkingUnit(document));
            editor.SetElementType(App.Codes.AppServices.GetElementType(i.ModelFactory.CreateDefault(started.Container.Resolve<Profiles.IRecordRepository>())));
            return editor;
        }

        /// <summary>The rods made on Enter, as the command makes them: in one change block, marked changed.</summary>
        private static Fragment3D[] Confirm(Document document, i.ContourEditor editor)
        {
            document.BeginChanges("fill");
            var made = editor.GetResults(document, true);
            foreach (var rod in made)
            {
                App.Codes.AppServices.CheckAndRemoveParents(rod);
                rod.MarkChanged();
            }
            document.EndChanges();
            return made.Cast<Fragment3D>().ToArray();
        }

        /// <summary>The rods of the preview (a line a rod), as (start, end) in model units.</summary>
        private static List<Rod> Rods(i.ContourEditor editor) => editor.GetDecorations(null).Cast<DecorationLine>().Select(line => new Rod(line)).ToList();

        private class Rod
        {
            public Rod(DecorationLine line)
            {
                Start = new Point3D(line.Start.X, line.Start.Y, line.Start.Z);
                End = new Point3D(line.End.X, line.End.Y, line.End.Z);
            }

            public Point3D Start { get; }

            public Point3D End { get; }

            public double Length => (End - Start).Length;
        }

        /// <summary>The command running last, as the plug-in's state stack holds it.</summary>
        private CommandState Running()
        {
            var plugin = typeof(App.Selection.ApplicationModule).GetProperty("MainPlugin", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Host);
            return (CommandState)((Stack<object>)typeof(MainPlugin).GetField("stateStack", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(plugin)).Peek();
        }

        private static FieldInfo Field(object command, string name) => command.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>A step typed in the panel (document units), as its event reaches the command.</summary>
        private static void Step(object command, double step) =>
            command.GetType().GetMethod("StepChangedHandler", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(command, new object[] { null, step });

        /// <summary>The rods shown in the document's 3D view: the positions across of those along X (their Y) and of those along Y (their X), in metres.</summary>
        private static (double[] AlongX, double[] AlongY) Shown(Document document)
        {
            var rods = DecorationManager.GetManager(document).Decorations.Cast<DecorationLine>().Select(line => new Rod(line)).ToList();
            return (rods.Where(r => Math.Abs(r.Start.Y - r.End.Y) < 1e-6).Select(r => Math.Round(r.Start.Y, 6)).OrderBy(y => y).ToArray(),
                rods.Where(r => Math.Abs(r.Start.X - r.End.X) < 1e-6).Select(r => Math.Round(r.Start.X, 6)).OrderBy(x => x).ToArray());
        }

        [Fact]
        public void FillAContourRunsFromTheStartBehindTheLicence()
        {
            // in its ribbon group and menu, refused unlicensed
            var tab = Application.ActiveMainWindow.RibbonBar.Tabs.Single();
            Assert.Contains(Id, tab.Groups.Single(g => g.Caption == ResourceStrings.DescriptionText).Buttons);
            Assert.Contains(Host.FindCommands(ResourceStrings.DescriptionText), label => label.Index == Id);
            Assert.False(started.Plugin.RunCommand(started.Document, Id));

            // enabled only in a 3D view
            var in3D = new CommandUI(Id) { Document = Document3D() };
            Host.BindCommandUI(in3D);
            Assert.True(in3D.Enabled);
            var noView = new CommandUI(Id) { Document = Application.NewDocument() };
            Host.BindCommandUI(noView);
            Assert.False(noView.Enabled);

            // behind the check: the command starts on the 3D document (its prompt asks for a profile, the frame source it
            // starts with); its properties panel (blank texts) holds a WPF toggle button, so the start ends there
            var document = Document3D();
            Application.ActiveDocument = document;
            var stop = Assert.Throws<TypeLoadException>(() => new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, Id));
            Assert.Contains("SingleToggleButton", stop.Message);
            Assert.Equal("SelectProfilePrompt", Application.ActiveMainWindow.StatusBar.Prompt);

            // past the panel, the calls of the running command. Its path pick: a closed 1200 x 600 mm rectangle in an engine of
            // the command's context, checked closed; its parameters: the panel's dimension, the grid option on as it starts
            var command = Running();
            var editor = Editor(document, Rectangle(document, 1.2), (E.DocumentContext)Field(command, "_resources").GetValue(command));
            Assert.True(editor.SideRecalculate());
            editor.SetDimension(I.DirectionKinds.DimensionArgs.Default);
            editor.SetTypeToggled((bool)Field(command, "_isTogglingType").GetValue(command));
            Field(command, "_fillingBeam").SetValue(command, editor);

            // the panel's step of 200 mm (its event's handler): rods along the longest side at y 0, 0.2, 0.4 and across it at
            // x 0.2 ... 1.2, the far side's rod included, shown in the view
            Step(command, 200);
            Assert.Equal(new[] { 0.0, 0.2, 0.4 }, Shown(document).AlongX);
            Assert.Equal(new[] { 0.2, 0.4, 0.6, 0.8, 1.0, 1.2 }, Shown(document).AlongY);

            // a step of 400 mm recalculates them: y 0, 0.4; x 0.4, 0.8 and the far side's 1.2
            Step(command, 400);
            Assert.Equal(new[] { 0.0, 0.4 }, Shown(document).AlongX);
            Assert.Equal(new[] { 0.4, 0.8, 1.2 }, Shown(document).AlongY);

            // Enter's calls, the element chosen in the panel a profile whose drawing holds a beam's length variable: a fragment
            // of the element's profile a rod, fixed at the rod's start with X along it, its length (mm) the rod's
            using (var profile = new StraightBeam.StraightBeamCommandTests.BeamProfile(started))
            {
                editor.SetElementType(App.Codes.AppServices.GetElementType(new D.CommitArgs(profile.Profile, null)));
                var made = Confirm(document, editor);
                Assert.Equal(5, made.Length);
                Assert.All(made, f => Assert.Equal(profile.File, f.FilePath));
                var alongX = made.Where(f => Math.Abs(f.TargetLCS.Geometry.DirectionX.Y) < 1e-9).ToList();
                Assert.Equal(new[] { 0.0, 0.4 }, alongX.Select(f => Math.Round(f.TargetLCS.Geometry.Origin.Y, 9)).OrderBy(y => y));
                Assert.Equal(new[] { 0.4, 0.8, 1.2 }, made.Except(alongX).Select(f => Math.Round(f.TargetLCS.Geometry.Origin.X, 9)).OrderBy(x => x));
                Assert.All(alongX, f => Assert.Equal(1200, StraightBeam.StraightBeamCommandTests.Length(f), 6));
                Assert.All(made.Except(alongX), f => Assert.Equal(600, StraightBeam.StraightBeamCommandTests.Length(f), 6));
                Assert.Equal(5, document.GetObjects().OfType<Fragment3D>().Count());
            }
        }

        [Fact]
        public void RodsFollowAPickedDirectionTurnedByTheAngleAndShiftedByTheOffset()
        {
            var document = Document3D();
            var editor = Editor(document, Rectangle(document));
            editor.SetTypeToggled(false);
            editor.SetStep(0.2);
            // Directed: the line from node (0, 0) to (0, 0.6) as the command's two-node pick gives it; rods run along Y
            editor.SetSideIndex(i.ContourEditor.ContourMode.Directed);
            editor.SetDirectionCurve(new LineCurve(new Axis(new Point3D(0, 0, 0), new Direction(0, 1, 0))));
            editor.SetDirectionInterval(new Interval(0, 0.6));
            editor.Recalculate();
            Assert.All(Rods(editor), r => Assert.Equal(0.6, r.Length, 6));
            Assert.Equal(5, Rods(editor).Count);

            // an offset of 100 mm (working units) shifts them by half a step
            editor.SetOffset(100);
            editor.Recalculate();
            var xs = Rods(editor).Select(r => Math.Round(r.Start.X, 6)).OrderBy(x => x).ToList();
            Assert.Equal(new[] { 0.1, 0.3, 0.5, 0.7, 0.9 }, xs);

            // turned by 90 degrees about the normal: along X again, the step across Y
            editor.SetOffset(0);
            editor.SetAngle(90);
            editor.Recalculate();
            Assert.All(Rods(editor), r => Assert.Equal(1.0, r.Length, 6));
        }

        [Fact]
        public void AnOpenPathIsRefusedAndNoStepMakesNoRods()
        {
            // three sides of the rectangle: the side check the path pick runs refuses it
            var document = Document3D();
            var open = Path(document, new Point3D(0, 0, 0), new Point3D(1, 0, 0), new Point3D(1, 0.6, 0), new Point3D(0, 0.6, 0));
            Assert.False(Editor(document, open).SideRecalculate());

            // without a step the editor is not ready: the recalculation reports its error and nothing is made
            var editor = Editor(document, Rectangle(document));
            int errors = 0;
            editor.AddActionOnError((sender, args) => errors++);
            Assert.False(editor.IsReady());
            editor.Recalculate();
            Assert.Equal(1, errors);
            Assert.Null(editor.GetResults(document, true));
        }
    }
}
