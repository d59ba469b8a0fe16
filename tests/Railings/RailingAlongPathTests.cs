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

        // Create railing from the start: the command id sent behind the licence check on a 3D document with the path
        // selected; RailingCommands runs ParameterDialogs.ManipulatorCommand by ProgressCommand, which takes the path (a
        // post model a segment), then opens its properties page, WPF, which does not load here. Past the page, with what
        // its presets give first (the handrail profile, the corners' sizes), the command's model builds as its finish key
        // does: a post a segment, standing at its segment's start, and the rail swept with the handrail profile from
        // above the path's start.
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
            Call(railing, "BuildFragments");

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

            // the rail starts above the path's start, at the handrail's height (880 mm) and 100 mm to its side, and runs
            // forward along the first segment; the stand-in's post files hold no rail connection nodes (their names are
            // hidden), so its end falls back to the first segment's end
            Fragment3D rail = fragments.First(f => f.FilePath == "handrail.grb");
            LCSGeometry railAt = rail.TargetLCS.Geometry;
            Assert.Equal(0.1, railAt.Origin.X, 9);
            Assert.Equal(100, (railAt.Origin.Y - 0.2) * 1000, 6);
            Assert.Equal(880, (railAt.Origin.Z - 0.25) * 1000, 6);
            Assert.True(railAt.DirectionX.X > 0.8);
        }
    }
}
