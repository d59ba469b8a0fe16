using System;
using System.Collections.Generic;
using System.Linq;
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
    /// 045's "fill a contour" from the start (its module marked, its plug-in an IDocumentHost) and its frame-filling engine
    /// as the command drives it: a path's closed contour in, the direction, the step and the rods' element set as its
    /// handlers set them, the rods made on Enter in one change block.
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

        /// <summary>A closed rectangle of 1000 x 600 mm in the XY plane.</summary>
        private static Path3D Rectangle(Document document) => Path(document, new Point3D(0, 0, 0), new Point3D(1, 0, 0), new Point3D(1, 0.6, 0),
            new Point3D(0, 0.6, 0), new Point3D(0, 0, 0));

        /// <summary>The engine on a path's contour as the command's path pick makes it (its edges a body, its plane the first body's).</summary>
        private i.ContourEditor Editor(Document document, Path3D path)
        {
            var bodies = (ModelBodies)path.Geometry.Contour;
            var edges = bodies.Select(body => body.Edges.Cast<BaseEdge>().ToList()).ToList();
            var editor = new i.ContourEditor(new E.DocumentContext(), edges, new Plane(((BaseBody)bodies[0]).PlaneIfWire.Plane),
                i.ContourEditor.ContourMode.Default, a.UnitScale.GetWorkingUnit(document));
            editor.SetElementType(App.Codes.AppServices.GetElementType(new D.CommitArgs(started.Profiles[0], "steel")));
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
            // starts with); its properties panel holds a WPF toggle button (WPF does not run here) and reads its captions
            // from a resource whose name is a hidden string the repo has no resource for, so the start ends there
            var document = Document3D();
            Application.ActiveDocument = document;
            var stop = Assert.Throws<TypeLoadException>(() => new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, Id));
            Assert.Contains("SingleToggleButton", stop.Message);
            Assert.Equal("SelectProfilePrompt", Application.ActiveMainWindow.StatusBar.Prompt);
        }

        [Fact]
        public void AClosedRectangleIsFilledWithRodsAtTheStepAndAChangedStepRecalculatesThem()
        {
            var document = Document3D();
            var editor = Editor(document, Rectangle(document));
            Assert.True(editor.SideRecalculate());
            int recalculated = 0;
            editor.AddActionAfterRecalculate((sender, args) => recalculated++);
            // the command's defaults: the grid option on, the default dimension; a step of 200 mm from the panel
            editor.SetTypeToggled(true);
            editor.SetDimension(I.DirectionKinds.DimensionArgs.Default);
            editor.SetStep(200 * a.UnitScale.GetWorkingUnit(document));
            Assert.True(editor.IsReady());
            editor.Recalculate();
            Assert.Equal(1, recalculated);

            // rods along the longest side, 200 mm apart across the 600 mm side (y 0, 0.2, 0.4), and across at x 0.2 ... 1.0
            // (the other direction of the grid), as the preview shows them
            var rods = Rods(editor);
            var along = rods.Where(r => Math.Abs(r.Start.Y - r.End.Y) < 1e-6).ToList();
            var across = rods.Except(along).ToList();
            Assert.Equal(new[] { 0.0, 0.2, 0.4 }, along.Select(r => Math.Round(r.Start.Y, 6)).OrderBy(y => y));
            Assert.All(along, r => Assert.Equal(1.0, r.Length, 6));
            Assert.Equal(5, across.Count);
            Assert.All(across, r => Assert.Equal(0.6, r.Length, 6));

            // Enter: a fragment of the element's profile a rod, with its material, fixed at the rod's start along it
            var made = Confirm(document, editor);
            Assert.Equal(8, made.Length);
            Assert.All(made, f => Assert.Equal(started.Profiles[0].FilePath, f.FilePath));
            Assert.All(made, f => Assert.Equal("steel", f.MaterialName));
            Assert.Equal(new[] { 0.0, 0.2, 0.4 },
                made.Where(f => Math.Abs(f.TargetLCS.Geometry.DirectionX.Y) < 1e-9).Select(f => Math.Round(f.TargetLCS.Geometry.Origin.Y, 9)).OrderBy(y => y));
            Assert.Equal(8, document.GetObjects().OfType<Fragment3D>().Count());

            // a step of 300 mm: 2 rods along (y 0, 0.3), 3 across (x 0.3, 0.6, 0.9)
            editor.SetStep(300 * a.UnitScale.GetWorkingUnit(document));
            editor.Recalculate();
            Assert.Equal(2, recalculated);
            Assert.Equal(2, Rods(editor).Count(r => Math.Abs(r.Start.Y - r.End.Y) < 1e-6));
            Assert.Equal(3, Rods(editor).Count(r => Math.Abs(r.Start.X - r.End.X) < 1e-6));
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
