using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using App.Fragments;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using WELBETOR.RalreRio.Plugins.Railings.Plugins.Rails.DimensionsTab;
using SteelPlugin.Tests.Start;
using Xunit;
using Application = TFlex.Application;

namespace SteelPlugin.Tests.RailingDialogs
{
    // The create-railing page's favourite (RailingsFavoriteItemPayload) over the railing the command builds along a picked
    // path (global::ParameterDialogs.PathFragmentBuilder: one post model a segment).
    [Collection("AppPaths")]
    public class RailingCreateTests : IClassFixture<StartedPlugin>
    {
        private readonly StartedPlugin started;

        public RailingCreateTests(StartedPlugin started) => this.started = started;

        private static Path3D Path(Document document, params Point3D[] points)
        {
            var edges = new ModelEdge[points.Length - 1];
            for (int i = 0; i < edges.Length; i++)
            {
                Direction run = points[i + 1] - points[i];
                edges[i] = new ModelEdge { Curve = new LineCurve(new Axis(points[i], run.NormalizedVector())), Interval = new BaseInterval(0, run.Length), Vertices = new BaseVertex[] { new BaseVertex { Point = points[i] }, new BaseVertex { Point = points[i + 1] } } };
                edges[i].Points.Add(points[i]);
                edges[i].Points.Add(points[i + 1]);
            }
            var path = new Path3D(document) { Geometry = new PathGeometry(null) { Contour = new ModelBodies(new ModelBody { Edges = edges }) } };
            path.Path3DSegments = edges.Select((e, i) => new Path3D.Path3DSegment { Type = Path3D.Path3DSegmentType.Line, Start = points[i], End = points[i + 1] }).ToArray();
            return path;
        }

        private global::ParameterDialogs.PathFragmentBuilder Railing(params Point3D[] points)
        {
            Document document = Application.NewDocument();
            var path = Path(document, points);
            var railing = new global::ParameterDialogs.PathFragmentBuilder(document, new c.ApplicationContext(started.Container).Get<D.DisplaySettings>());
            // the command's first step on a picked path (InitializeModel): the path assigned, its ends and segments made
            typeof(global::ParameterDialogs.PathFragmentBuilder).GetMethod("AssignPath", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(railing, new object[] { path, path });
            typeof(global::ParameterDialogs.PathFragmentBuilder).GetMethod("UpdateEndpoints", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(railing, null);
            return railing;
        }

        private static BendParameters Infill(global::ParameterDialogs.PostModel segment) => segment.Markers().GetParameters().Profile();

        // With segments picked, the favourite keeps each segment's settings (here the infill height) and the all-sides
        // settings those of the first; applied to a railing of more segments than it keeps, each segment takes its own and
        // those beyond the last stored take the last.
        [Fact]
        public void FavouriteKeepsEachPickedSegmentAndGivesSegmentsBeyondItTheLast()
        {
            var source = Railing(new Point3D(0, 0, 0), new Point3D(3000, 0, 0), new Point3D(3000, 2000, 0));
            Assert.Equal(2, source.GetSegments().Count);
            Infill(source.GetSegments()[0]).SetDurability(700);
            Infill(source.GetSegments()[1]).SetDurability(1100);
            source.Selection.SetEnabled(false);
            source.Selection.SetIds(new List<int> { 0, 1 });

            var favourite = new RailingsFavoriteItemPayload();
            favourite.UpdateFromModel(source);
            Assert.Equal(new[] { 700.0, 1100.0 }, favourite.SegmentPayloads.Select(p => p.Filling.AHoehe.Value));
            Assert.Equal(700.0, favourite.AlleSeitenPayload.Filling.AHoehe.Value);

            var target = Railing(new Point3D(0, 0, 0), new Point3D(1000, 0, 0), new Point3D(1000, 1000, 0), new Point3D(0, 1000, 0));
            favourite.ApplyToModel(target);
            Assert.Equal(new[] { 700.0, 1100.0, 1100.0 }, target.GetSegments().Select(s => Infill(s).GetDurability()));
        }
    }
}
