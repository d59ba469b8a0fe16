using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ParameterDialogs;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using SteelPlugin.Tests.Start;
using Xunit;
using Application = TFlex.Application;
using PathFragmentBuilder = ParameterDialogs.PathFragmentBuilder;

namespace SteelPlugin.Tests.Railings
{
    // 006's railing model built along a path picked in the document: its posts (one a segment) and its rail.
    [Collection("AppPaths")]
    public class RailingAlongPathTests
    {
        private readonly StartedPlugin started;

        public RailingAlongPathTests(StartedPlugin started) => this.started = started;

        private static object Call(PathFragmentBuilder railing, string name, params object[] arguments) =>
            typeof(PathFragmentBuilder).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(railing, arguments);

        // The path's points as the user enters its nodes (millimetres).
        private static readonly Point3D[] Points = { new Point3D(100, 200, 250), new Point3D(1600, 200, 250), new Point3D(1600, 1100, 250), new Point3D(2300, 1100, 250) };

        // A polyline path through the points (three segments), as the user draws it: through nodes of the document.
        private static PolylineSplinePath3D ThreeSegmentPath(Document document)
        {
            var path = new PolylineSplinePath3D(document);
            foreach (Point3D point in Points)
            {
                var node = new CoordinateNode3D(document) { X = new Parameter(point.X), Y = new Parameter(point.Y), Z = new Parameter(point.Z) };
                node.Regenerate(false);
                path.Points.Add(node.Geometry.Point);
            }
            path.Regenerate(false);
            return path;
        }

        // The posts' file, a library part found by the relative name the railing model gives it (in the current folder,
        // as the host finds a library file): the coordinate system the model fixes a post by, at the post's foot, where
        // the rail's start node stands too, and the rail's end node at the end of a 700 mm section, 100 mm to its left and
        // 880 mm up (the settings' side and height): the last segment's length, whose end is the railing's open end (a
        // rail's inner end is where it meets the next).
        private static Document PostFile(string folder, PathFragmentBuilder railing)
        {
            string file = System.IO.Path.Combine(folder, App.Fragments.BendLineBuilder.ResolveLabel(Gui.BendConstants.CheckMode.h, Gui.CurveKind.Line));
            System.IO.File.WriteAllBytes(file, new byte[0]);
            Document post = Application.OpenDocument(file);
            new PointsLCS(post) { Name = (string)typeof(PathFragmentBuilder).GetField("_assemblyFolder", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(railing) };
            new CoordinateNode3D(post) { Name = App.Fragments.EdgeDirectionHelper.StartNodeKey }.Regenerate(false);
            new CoordinateNode3D(post) { Name = App.Fragments.EdgeDirectionHelper.EndNodeKey, X = new Parameter(700), Y = new Parameter(100), Z = new Parameter(880) }.Regenerate(false);
            return post;
        }

        // Create railing from the start: the command id sent behind the licence check on a 3D document with the path
        // selected; RailingCommands runs ParameterDialogs.ManipulatorCommand by ProgressCommand, which takes the path (a
        // post model a segment), then opens its properties page, WPF, which does not load here. Past the page, with what
        // its presets give first (the handrail profile, the corners' sizes), the command's model builds as its finish key
        // does: a post a segment, standing at its segment's start, and the rail swept with the handrail profile along
        // each segment, from the posts' rail nodes.
        [Fact]
        public void CreateRailing_FromTheStart_MakesAPostASegmentAndTheRailAlongTheSelectedPath()
        {
            Document document = Application.NewDocument();
            document.ActiveView = new View3D();
            PolylineSplinePath3D path = ThreeSegmentPath(document);
            document.Selection.Select(path);
            var host = started.Container.ResolveAll<App.Commands.IDocumentHost>().Single(h => h.GetType().FullName == "ParameterDialogs.RailingCommands");
            int id = (int)typeof(App.Commands.MainPlugin).Assembly.GetType("M.CommandIds").GetField("CreateRailing").GetValue(null);
            var sent = Record.Exception(() => new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, id));
            Assert.True(sent == null || sent is TypeLoadException, sent?.ToString());
            object command = host.GetType().GetProperty("Command").GetValue(host);
            var railing = (PathFragmentBuilder)command.GetType().GetField("builder", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(command);
            Assert.Equal(3, railing.GetSegmentCount());

            // what the dialog's presets give before the build: the handrail profile (the corners keep their zero sizes)
            var profile = new Status.SteelSection(1, Guid.NewGuid(), "handrail.grb")
            {
                Description = new Status.SectionDescription("SHS", "SHS 40x40x3", "EN", default(Status.StatusCode)),
                Dimensions = new Status.SectionDimensions(40, 40, 3, 3, 0, 0, 0, 0, 0),
            };
            foreach (PostModel post in railing.GetSegments())
            {
                post.Core().GetSettings().GetTint().cMT = new J.ParameterValue(profile, "S235");
            }
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "rail006_" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            string cwd = System.IO.Directory.GetCurrentDirectory();
            System.IO.Directory.SetCurrentDirectory(folder);
            Document postFile = PostFile(folder, railing);
            try
            {
                Call(railing, "BuildFragments");
            }
            finally
            {
                System.IO.Directory.SetCurrentDirectory(cwd);
                postFile.Close();
                System.IO.Directory.Delete(folder, true);
            }

            // the posts stand at the path's points, one at each segment's start, turned along their segments (model
            // geometry: metres)
            List<Fragment3D> fragments = document.GetObjects().OfType<Fragment3D>().ToList();
            List<Fragment3D> posts = fragments.Where(f => f.FilePath != "handrail.grb").ToList();
            Assert.Equal(3, posts.Count);
            for (int i = 0; i < posts.Count; i++)
            {
                LCSGeometry at = posts[i].TargetLCS.Geometry;
                Assert.Equal(Points[i].X / 1000, at.Origin.X, 9);
                Assert.Equal(Points[i].Y / 1000, at.Origin.Y, 9);
                Assert.Equal(Points[i].Z / 1000, at.Origin.Z, 9);
                Direction along = (Points[i + 1] - Points[i]).NormalizedVector();
                Assert.Equal(1.0, at.DirectionX * along, 9);
            }

            // the rail: a sweep of the handrail profile a segment, 880 mm above the path and 100 mm to its left, each
            // along its segment and meeting the next where their lines cross, from above the path's start to above its
            // end; its fragment stands at the sweep's start, turned along it (mm here, the model's metres read / 1000)
            Point3D[] rail = { new Point3D(100, 300, 1130), new Point3D(1500, 300, 1130), new Point3D(1500, 1200, 1130), new Point3D(2300, 1200, 1130) };
            List<Path3D> sweeps = document.GetObjects().OfType<ExternalOperation>().Select(o => o.ConstObject).OfType<App.Extrusion.BendOperation>().Select(b => b.GetPath()).ToList();
            List<Fragment3D> rails = fragments.Where(f => f.FilePath == "handrail.grb").ToList();
            Assert.Equal(3, sweeps.Count);
            Assert.Equal(3, rails.Count);
            for (int i = 0; i < sweeps.Count; i++)
            {
                BaseVertex[] ends = sweeps[i].Geometry.Contour[0].Edges.Single().Vertices;
                for (int end = 0; end < 2; end++)
                {
                    Assert.Equal(rail[i + end].X, ends[end].Point.X * 1000, 6);
                    Assert.Equal(rail[i + end].Y, ends[end].Point.Y * 1000, 6);
                    Assert.Equal(rail[i + end].Z, ends[end].Point.Z * 1000, 6);
                }
                LCSGeometry at = rails[i].TargetLCS.Geometry;
                Assert.Equal(rail[i].X, at.Origin.X * 1000, 6);
                Assert.Equal(rail[i].Y, at.Origin.Y * 1000, 6);
                Assert.Equal(rail[i].Z, at.Origin.Z * 1000, 6);
                Assert.Equal(1.0, at.DirectionX * (Points[i + 1] - Points[i]).NormalizedVector(), 9);
            }
        }
    }
}
