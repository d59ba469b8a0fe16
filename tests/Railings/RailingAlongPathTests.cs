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

        // A polyline path through three points (two segments), as the user draws it: through nodes of the document.
        private static PolylineSplinePath3D TwoSegmentPath(Document document)
        {
            var path = new PolylineSplinePath3D(document);
            foreach (Point3D point in new[] { new Point3D(0, 0, 0), new Point3D(2, 0, 0), new Point3D(2, 1, 0) })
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
        // does: a post a segment, placed at its segment's start, and the rail swept with the handrail profile from the
        // path's start, above it.
        [Fact]
        public void CreateRailing_FromTheStart_MakesAPostASegmentAndTheRailAlongTheSelectedPath()
        {
            Document document = Application.NewDocument();
            document.ActiveView = new View3D();
            PolylineSplinePath3D path = TwoSegmentPath(document);
            document.Selection.Select(path);
            var host = started.Container.ResolveAll<App.Commands.IDocumentHost>().Single(h => h.GetType().FullName == "ParameterDialogs.RailingCommands");
            int id = (int)typeof(App.Commands.MainPlugin).Assembly.GetType("M.CommandIds").GetField("CreateRailing").GetValue(null);
            var sent = Record.Exception(() => new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, id));
            Assert.True(sent == null || sent is TypeLoadException, sent?.ToString());
            object command = host.GetType().GetProperty("Command").GetValue(host);
            var railing = (PathFragmentBuilder)command.GetType().GetField("builder", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(command);
            Assert.Equal(2, railing.GetSegmentCount());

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

            List<Fragment3D> fragments = document.GetObjects().OfType<Fragment3D>().ToList();
            List<Fragment3D> posts = fragments.Where(f => f.FilePath != "handrail.grb").ToList();
            Assert.Equal(2, posts.Count);
            Assert.All(posts, post => Assert.Equal(0.0, post.TargetLCS.Geometry.Origin.Y, 9));
            Assert.All(posts, post => Assert.Equal(0.0, post.TargetLCS.Geometry.Origin.Z, 9));
            Assert.Equal(0.0, posts[0].TargetLCS.Geometry.Origin.X, 9);
            Assert.True(posts[1].TargetLCS.Geometry.Origin.X > 0);

            Fragment3D rail = Assert.Single(fragments, f => f.FilePath == "handrail.grb");
            Assert.Equal(0.0, rail.TargetLCS.Geometry.Origin.X, 9);
            Assert.True(rail.TargetLCS.Geometry.Origin.Z > 0);
        }
    }
}
