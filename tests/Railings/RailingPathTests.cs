using System.IO;
using System.Linq;
using App.Fragments;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Xunit;
using Application = TFlex.Application;

namespace SteelPlugin.Tests.Railings
{
    // 006's railing path helper (EdgeDirectionHelper): which edge of a path a part's main point stands at.
    public class RailingPathTests
    {
        private static Path3D Path(Document document, params Point3D[] points)
        {
            var edges = new ModelEdge[points.Length - 1];
            for (int i = 0; i < edges.Length; i++)
                edges[i] = new ModelEdge { Vertices = new BaseVertex[] { new BaseVertex { Point = points[i] }, new BaseVertex { Point = points[i + 1] } } };
            return new Path3D(document) { Geometry = new PathGeometry(null) { Contour = new ModelBodies(new ModelBody { Edges = edges }) } };
        }

        // The part's main point (its node named by StartPointKey) is measured against every edge: the nearest edge's
        // index is given; of two edges equally near (the point on their shared corner) a start takes the first and an
        // end the last; a part without the node gives -1.
        [Fact]
        public void ClosestEdgeIsTheNearestAndOfEqualOnesAStartTakesTheFirstAndAnEndTheLast()
        {
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName() + ".grb");
            File.WriteAllBytes(file, new byte[0]);
            Document source = Application.OpenDocument(file, new OpenDocumentOptions());
            try
            {
                Document document = Application.NewDocument();
                Path3D path = Path(document, new Point3D(0, 0, 0), new Point3D(1, 0, 0), new Point3D(1, 1, 0), new Point3D(3, 1, 0));
                var fragment = new Fragment3D(file, document);
                Assert.Equal(-1, EdgeDirectionHelper.FindClosestEdgeIndex(path, fragment, EdgeDirectionHelper.PointRole.Start, 1e-5));

                var node = new CoordinateNode3D(source) { Name = EdgeDirectionHelper.StartPointKey };
                node.Geometry.Point = new BasePoint3D(1, 0, 0);
                Assert.Equal(0, EdgeDirectionHelper.FindClosestEdgeIndex(path, fragment, EdgeDirectionHelper.PointRole.Start, 1e-5));
                Assert.Equal(1, EdgeDirectionHelper.FindClosestEdgeIndex(path, fragment, EdgeDirectionHelper.PointRole.End, 1e-5));

                node.Geometry.Point = new BasePoint3D(2.5, 1.2, 0);
                Assert.Equal(2, EdgeDirectionHelper.FindClosestEdgeIndex(path, fragment, EdgeDirectionHelper.PointRole.Start, 1e-5));
                Assert.Equal(2, EdgeDirectionHelper.FindClosestEdgeIndex(path, fragment, EdgeDirectionHelper.PointRole.End, 1e-5));
            }
            finally
            {
                source.Close();
                File.Delete(file);
            }
        }

        // A connecting path along an arc between two parts (their points: nodes named by the prefix and the hidden name
        // GetString0), moved sideways by 50 mm: both ends move to the same side, so the quarter turn of radius 1 m about Z
        // from (1, 0, 0) to (0, 1, 0) runs from (1.05, 0, 0) to (0, 1.05, 0).
        [Fact]
        public void AnArcMovedSidewaysMovesBothEndsToTheSameSide()
        {
            Document document = Application.NewDocument();
            var fragments = new Fragment3D[2];
            var files = new string[2];
            for (int i = 0; i < 2; i++)
            {
                files[i] = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName() + ".grb");
                File.WriteAllBytes(files[i], new byte[0]);
                var node = new CoordinateNode3D(Application.OpenDocument(files[i], new OpenDocumentOptions())) { Name = "sGetString0" };
                node.Geometry.Point = new BasePoint3D(1 - i, i, 0);
                fragments[i] = new Fragment3D(files[i], document);
            }
            var edge = new ModelEdge
            {
                Curve = new CircleCurve(1, new Point3D(0, 0, 0), new Direction(0, 0, 1), new Direction(1, 0, 0)),
                Interval = new BaseInterval(0, System.Math.PI / 2),
                Vertices = new BaseVertex[] { new BaseVertex { Point = new Point3D(1, 0, 0) }, new BaseVertex { Point = new Point3D(0, 1, 0) } }
            };
            Path3D arc = new Path3D(document) { Geometry = new PathGeometry(null) { Contour = new ModelBodies(new ModelBody { Edges = new[] { edge } }) } };

            var path = (Path2DPath)EdgeDirectionHelper.BuildFilletPathByName(fragments[0], fragments[1], arc, 0, 0, 0, false, "s", 50);

            var plane = (OnPointsWorkplane)path.Segments[0].Workplane;
            foreach (var (point, expected) in new[] { (plane.FirstPointOnWorkplane, new[] { 1.05, 0, 0 }), (plane.ThirdPointOnWorkplane, new[] { 0, 1.05, 0 }) })
                Assert.Equal(expected, new[] { point.X, point.Y, point.Z }.Select(v => System.Math.Round(v, 9)));
        }

        // A part without its point (no node named by the prefix and the hidden name) gives no connecting path.
        [Fact]
        public void APartWithoutItsPointGivesNoConnectingPath()
        {
            Document document = Application.NewDocument();
            var fragments = new Fragment3D[2];
            for (int i = 0; i < 2; i++)
            {
                string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName() + ".grb");
                File.WriteAllBytes(file, new byte[0]);
                var node = new CoordinateNode3D(Application.OpenDocument(file, new OpenDocumentOptions())) { Name = i == 0 ? "sGetString0" : "other" };
                node.Geometry.Point = new BasePoint3D(i, 0, 0);
                fragments[i] = new Fragment3D(file, document);
            }

            Assert.Null(EdgeDirectionHelper.BuildFilletPathByName(fragments[0], fragments[1], null, 0, 0, 0, false, "s", 50));
        }
    }
}
