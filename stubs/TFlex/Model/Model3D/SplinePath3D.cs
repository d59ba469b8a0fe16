// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>A 3D path through a list of points.</summary>
    public class SplinePath3D : Path3D
    {
        public SplinePath3D() { }

        public SplinePath3D(Document document) : base(document) { }

        /// <summary>The points the path runs through, in order.</summary>
        public GeometricArray Points { get; } = new GeometricArray();

        /// <summary>Host side: regenerating the path makes its shape from its points (a straight segment and edge between
        /// each two in turn, in one wire body); fewer than two points leave it empty.</summary>
        public override void Regenerate(bool full)
        {
            var points = new System.Collections.Generic.List<Point3D>();
            foreach (object item in Points)
                if (item is BasePoint3D point)
                    points.Add(new Point3D(point));
            if (points.Count < 2)
                return;
            var edges = new ModelEdge[points.Count - 1];
            var segments = new Path3DSegment[points.Count - 1];
            for (int i = 0; i < edges.Length; i++)
            {
                Direction run = points[i + 1] - points[i];
                edges[i] = new ModelEdge { Curve = new LineCurve(new Axis(points[i], run.NormalizedVector())), Interval = new BaseInterval(0, run.Length), Vertices = new BaseVertex[] { new BaseVertex { Point = points[i] }, new BaseVertex { Point = points[i + 1] } } };
                edges[i].Geometry.Curve = (LineCurve)edges[i].Curve;
                edges[i].Points.Add(points[i]);
                edges[i].Points.Add(points[i + 1]);
                segments[i] = new Path3DSegment { Type = Path3DSegmentType.Line, Start = points[i], End = points[i + 1] };
            }
            Geometry = new PathGeometry(null) { Contour = new ModelBodies(new ModelBody { Edges = edges }) };
            Path3DSegments = segments;
        }
    }
}
