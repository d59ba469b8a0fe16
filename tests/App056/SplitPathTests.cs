using System.Collections.Generic;
using App.Config;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Xunit;
using Application = TFlex.Application;

namespace SteelPlugin.Tests.App056
{
    // A path cut into one path per edge of its contour, each through its edge's points.
    public class SplitPathTests
    {
        private static ModelEdge Edge(params Point3D[] points)
        {
            var edge = new ModelEdge();
            edge.Points.AddRange(points);
            return edge;
        }

        [Fact]
        public void SplitPathGivesOnePathPerEdgeThroughItsPoints()
        {
            Document document = Application.NewDocument();
            var body = new ModelBody();
            body.Edges.Add(Edge(new Point3D(0, 0, 0), new Point3D(1, 0, 0)));
            body.Edges.Add(Edge(new Point3D(1, 0, 0), new Point3D(1, 2, 0)));
            body.Edges.Add(Edge(new Point3D(1, 2, 0)));
            var path = new Path3D(document);
            path.Geometry.Contour = new ModelBodies(body);

            List<Path3D> parts = VectorMath.SplitPath(path, document, true, true);

            Assert.Equal(2, parts.Count);
            // the second path through its edge's points, at the same model points (metres)
            var second = (SplinePath3D)parts[1];
            var end = (BasePoint3D)second.Points[1];
            Assert.Equal(2, second.Points.Length);
            Assert.Equal(2, end.Y, 9);
            Assert.Equal(1, end.X, 9);
        }

        // An open polyline (0,0,0)-(1,0,0)-(1,1,0) offset in its plane: one offset point at each of its three
        // vertices, joined by two segments, the chain left open.
        [Fact]
        public void OffsetOfOpenPolylineStaysOpen()
        {
            var polyline = new global::Fragments.PointPolylineChecker { IsDirty = false };
            polyline.AddPoint(new Point3D(0, 0, 0));
            polyline.AddPoint(new Point3D(1, 0, 0));
            polyline.AddPoint(new Point3D(1, 1, 0));
            polyline.AssignParameterRanges();
            polyline.ApplyFrame();

            var offset = polyline.BuildOffset(new Plane(new Point3D(0, 0, 0), new Direction(0, 0, 1), new Direction(1, 0, 0)), false, 0.1);

            Assert.False(offset.IsClosed());
            Assert.Equal(2, offset.SegmentCount());
        }
    }
}
