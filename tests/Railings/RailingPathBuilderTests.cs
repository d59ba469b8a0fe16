using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using App.Fragments;
using Gui;
using ParameterDialogs;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Xunit;
using Application = TFlex.Application;
using PathFragmentBuilder = ParameterDialogs.PathFragmentBuilder;

namespace SteelPlugin.Tests.Railings
{
    // 006's railing model (ParameterDialogs.PathFragmentBuilder): the posts it lays along a picked path, and its posts
    // read back from the railing's XML.
    [Collection("AppPaths")]
    public class RailingPathBuilderTests
    {
        private static Path3D Path(Document document, params Point3D[] points)
        {
            var edges = new ModelEdge[points.Length - 1];
            var segments = new Path3D.Path3DSegment[edges.Length];
            for (int i = 0; i < edges.Length; i++)
            {
                Direction run = points[i + 1] - points[i];
                edges[i] = new ModelEdge
                {
                    Curve = new LineCurve(new Axis(points[i], run.NormalizedVector())),
                    Interval = new BaseInterval(0, run.Length),
                    Vertices = new BaseVertex[] { new ModelVertex { Point = points[i] }, new ModelVertex { Point = points[i + 1] } }
                };
                edges[i].Geometry.Curve = (LineCurve)edges[i].Curve;
                segments[i] = new Path3D.Path3DSegment { Type = Path3D.Path3DSegmentType.Line, Start = points[i], End = points[i + 1] };
            }
            return new Path3D(document) { Geometry = new PathGeometry(null) { Contour = new ModelBodies(new ModelBody { Edges = edges }) }, Path3DSegments = segments };
        }

        private static void SetPath(PathFragmentBuilder railing, Path3D path) =>
            typeof(PathFragmentBuilder).GetMethod("SetPath", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(railing, new object[] { path, path });

        // A picked path gives one post a segment, each on its segment; neighbours share the corner between them (the
        // end corner of one is the start corner of the next) and only the open path's first start and last end are
        // flagged as ends; a path of fewer segments drops the posts from the end.
        [Fact]
        public void APickedPathGivesAPostASegmentSharingTheCornersAndAShorterPathDropsTheLast()
        {
            Document document = Application.NewDocument();
            var railing = new PathFragmentBuilder(document, new D.DisplaySettings(null));
            SetPath(railing, Path(document, new Point3D(0, 0, 0), new Point3D(1, 0, 0), new Point3D(1, 1, 0), new Point3D(2, 1, 0)));

            List<PostModel> posts = railing.GetSegments();
            Assert.Equal(3, railing.GetSegmentCount());
            Assert.Equal(new[] { 0, 1, 2 }, posts.ConvertAll(p => p.Layout.Index));
            Assert.Same(posts[0].Graphics.a(), posts[1].Graphics.A());
            Assert.Same(posts[1].Graphics.a(), posts[2].Graphics.A());
            Assert.Equal(new[] { 1, 0, 0 }, posts.ConvertAll(p => p.Graphics.startFlag));
            Assert.Equal(new[] { 0, 0, 1 }, posts.ConvertAll(p => p.Graphics.endFlag));

            SetPath(railing, Path(document, new Point3D(0, 0, 0), new Point3D(1, 0, 0), new Point3D(1, 1, 0)));
            Assert.Equal(2, railing.GetSegmentCount());
            Assert.Equal(new[] { 0, 1 }, railing.GetSegments().ConvertAll(p => p.Graphics.endFlag));
        }

        // A closed path (its last end on its first start) gives no end flags and its last post shares its end corner with
        // the first post's start; an open path picked next is flagged at its ends again.
        [Fact]
        public void AClosedPathFlagsNoEndsAndJoinsItsLastPostToTheFirstAndAnOpenPathAfterItIsFlaggedAgain()
        {
            Document document = Application.NewDocument();
            var railing = new PathFragmentBuilder(document, new D.DisplaySettings(null));
            SetPath(railing, Path(document, new Point3D(0, 0, 0), new Point3D(1, 0, 0), new Point3D(1, 1, 0), new Point3D(0, 1, 0), new Point3D(0, 0, 0)));

            List<PostModel> posts = railing.GetSegments();
            Assert.Equal(4, railing.GetSegmentCount());
            Assert.Equal(new[] { 0, 0, 0, 0 }, posts.ConvertAll(p => p.Graphics.startFlag));
            Assert.Equal(new[] { 0, 0, 0, 0 }, posts.ConvertAll(p => p.Graphics.endFlag));
            Assert.Same(posts[3].Graphics.a(), posts[0].Graphics.A());

            SetPath(railing, Path(document, new Point3D(0, 0, 0), new Point3D(1, 0, 0), new Point3D(1, 1, 0), new Point3D(2, 1, 0)));
            Assert.Equal(new[] { 1, 0, 0 }, railing.GetSegments().ConvertAll(p => p.Graphics.startFlag));
            Assert.Equal(new[] { 0, 0, 1 }, railing.GetSegments().ConvertAll(p => p.Graphics.endFlag));
        }

        // The last post selected, then the path made shorter so that post is dropped: the selection is taken into the
        // template and applied to the posts without failing, the two posts left as they are.
        [Fact]
        public void ASelectedPostDroppedByAShorterPathIsSkippedWhenTheSelectionIsApplied()
        {
            Document document = Application.NewDocument();
            var railing = new PathFragmentBuilder(document, new D.DisplaySettings(null));
            SetPath(railing, Path(document, new Point3D(0, 0, 0), new Point3D(1, 0, 0), new Point3D(1, 1, 0), new Point3D(2, 1, 0)));
            railing.SelectedIndices = new List<int> { 2 };
            SetPath(railing, Path(document, new Point3D(0, 0, 0), new Point3D(1, 0, 0), new Point3D(1, 1, 0)));

            railing.ApplyFirstSegment();
            railing.ApplySelectionToSegments();

            Assert.Equal(2, railing.GetSegmentCount());
        }

        // The posts are read back only from a railing element of the accepted version (the hidden string's value), a
        // later post list replacing an earlier one; an element of another version leaves the railing without posts.
        [Fact]
        public void PostsAreReadBackOnlyUnderTheAcceptedVersionAndALaterListReplacesAnEarlierOne()
        {
            Document document = Application.NewDocument();
            var railing = new PathFragmentBuilder(document, new D.DisplaySettings(null));
            SetPath(railing, Path(document, new Point3D(0, 0, 0), new Point3D(1, 0, 0), new Point3D(1, 1, 0)));
            var xml = new XmlDocument();
            xml.AppendChild(xml.CreateElement("root"));
            railing.SaveState(xml.DocumentElement);
            var element = (XmlElement)xml.DocumentElement.FirstChild;
            Assert.Equal(2, element.FirstChild.ChildNodes.Count);

            var read = new PathFragmentBuilder();
            element.SetAttribute("GetString201", "GetString202");
            read.LoadState(element);
            Assert.Equal(2, read.GetSegmentCount());

            element.AppendChild(element.OwnerDocument.CreateElement(element.FirstChild.Name));
            read.LoadState(element);
            Assert.Equal(0, read.GetSegmentCount());

            element.RemoveChild(element.LastChild);
            element.SetAttribute("GetString201", "7");
            read.LoadState(element);
            Assert.Equal(0, read.GetSegmentCount());
        }

        // Before the rails are laid along a post's fragments, the fragments are put in the order their frames' marks
        // give: the start-marked one first, the second-marked one next, then the rest.
        [Fact]
        public void PostFragmentsAreOrderedStartMarkedFirstAndSecondMarkedNext()
        {
            Document document = Application.NewDocument();
            var fragments = new List<Fragment3D>();
            foreach (string name in new[] { "plain", BendConstants.SecondMarker, BendConstants.StartMarker })
            {
                var frame = new LCS(document);
                frame.SetUniqueName(name);
                var fragment = new Fragment3D(string.Empty, document);
                fragment.FixByFragmentLCS(null, frame);
                fragments.Add(fragment);
            }

            BendLineBuilder.BuildContourPaths(fragments, true, false, false, null, false, 0, "node", 0);

            Assert.Equal(new[] { BendConstants.StartMarker, BendConstants.SecondMarker, "plain" }, fragments.Select(f => f.TargetLCS.Name));
        }

        // A path's normal in the document plane is Z crossed with its first segment's tangent: a line's run, an arc's
        // tangent at its end (a quarter turn about Z from (1, 0, 0) to (0, 1, 0) ends running along -X).
        [Fact]
        public void APathsNormalIsZCrossedWithItsFirstLinesRunOrItsFirstArcsEndTangent()
        {
            Document document = Application.NewDocument();
            BaseDirection line = BendLineBuilder.GetPathNormalDirection(Path(document, new Point3D(0, 0, 0), new Point3D(2, 0, 0)), document, true, true);
            Assert.Equal(new[] { 0.0, 1.0, 0.0 }, new[] { line.X, line.Y, line.Z });

            Point3D start = new Point3D(1, 0, 0), end = new Point3D(0, 1, 0);
            var edge = new ModelEdge
            {
                Curve = new CircleCurve(1, new Point3D(0, 0, 0), new Direction(0, 0, 1), new Direction(1, 0, 0)),
                Interval = new BaseInterval(0, System.Math.PI / 2),
                Vertices = new BaseVertex[] { new ModelVertex { Point = start }, new ModelVertex { Point = end } }
            };
            var arc = new Path3D(document)
            {
                Geometry = new PathGeometry(null) { Contour = new ModelBodies(new ModelBody { Edges = new[] { edge } }) },
                Path3DSegments = new[] { new Path3D.Path3DSegment { Type = Path3D.Path3DSegmentType.Arc, Start = start, End = end } }
            };
            BaseDirection normal = BendLineBuilder.GetPathNormalDirection(arc, document, true, true);
            Assert.Equal(new[] { 0.0, -1.0, 0.0 }, new[] { normal.X, normal.Y, normal.Z }.Select(v => System.Math.Round(v, 9)));
        }
    }
}
