// Stand-in of the CAD host's API (see README).
// A path through its points: regenerated, it builds its geometry from them as the host does: one straight segment
// (Path3DSegments, their ends in the document's units), edge (of the one wire body of Geometry.Contour and Geometry.Wire,
// in the model's units, as its points are) and vertex between each two
// points in order (from the last back to the first when the path closes; the other way when reversed); a path of one
// segment is that line (Geometry.Curve, Axis, LineDirection). A smooth spline through the points is approximated by
// this polyline: no caller reads its curvature (they read its segments, edges, vertices and wire), and only the
// polyline kind (PolylineSplinePath3D) is made.
using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>A 3D path through a list of points.</summary>
    public class SplinePath3D : Path3D
    {
        public SplinePath3D(Document document) : base(document) { }

        /// <summary>The points the path runs through, in order.</summary>
        public GeometricArray Points { get; } = new GeometricArray();

        /// <summary>True when the path runs from its last point back to its first.</summary>
        protected virtual bool Closed => false;

        /// <summary>Builds the path's segments, edges and wire from its points (see the file's top).</summary>
        public override void Regenerate(bool updateOnly)
        {
            base.Regenerate(updateOnly);
            var points = new List<BasePoint3D>();
            foreach (object item in Points)
            {
                if (item is ModelPoint3D point)
                    points.Add(new BasePoint3D(point.X, point.Y, point.Z));
            }
            if (Closed && points.Count > 2)
                points.Add(points[0]);
            if (Reverse)
                points.Reverse();
            double scale = new UnitConverter(Document).Scale;
            var segments = new List<Path3DSegment>();
            var edges = new List<ModelEdge>();
            var vertices = new List<BaseVertex>();
            for (int i = 0; i + 1 < points.Count; i++)
            {
                Direction run = points[i + 1] - points[i];
                if (run.Length < 1e-9)
                    continue;
                var start = new ModelVertex { Point = points[i] };
                var end = new ModelVertex { Point = points[i + 1] };
                var line = new LineCurve(new Axis(points[i], run.NormalizedVector()));
                var edge = new ModelEdge { Curve = line, Interval = new BaseInterval(0, run.Length), Vertices = new BaseVertex[] { start, end } };
                edge.Points.Add(new Point3D(points[i]));
                edge.Points.Add(new Point3D(points[i + 1]));
                edge.Geometry.Curve = line;
                edge.Geometry.LineDirection = new ModelDirection(run.NormalizedVector());
                edge.Geometry.Axis = new Axis(points[i], run.NormalizedVector());
                edge.Geometry.MiddlePoint = new ModelPoint3D((points[i].X + points[i + 1].X) / 2, (points[i].Y + points[i + 1].Y) / 2, (points[i].Z + points[i + 1].Z) / 2);
                edges.Add(edge);
                if (vertices.Count == 0)
                    vertices.Add(start);
                vertices.Add(end);
                segments.Add(new Path3DSegment { Type = Path3DSegmentType.Line, Start = new BasePoint3D(points[i].X / scale, points[i].Y / scale, points[i].Z / scale), End = new BasePoint3D(points[i + 1].X / scale, points[i + 1].Y / scale, points[i + 1].Z / scale) });
            }
            Path3DSegments = segments.ToArray();
            if (edges.Count == 0)
            {
                Geometry = new PathGeometry(null);
                return;
            }
            var body = new ModelBody { Edges = edges.ToArray(), Vertices = vertices.ToArray(), IsClosedIfWire = Closed && points.Count > 3 };
            var bodies = new ModelBodies(body);
            Geometry = new PathGeometry(edges[0].Vertices[0].Point) { Contour = bodies, Wire = bodies };
            if (edges.Count == 1)
            {
                Geometry.Curve = edges[0].Geometry.Curve;
                Geometry.Axis = edges[0].Geometry.Axis;
                Geometry.LineDirection = edges[0].Geometry.LineDirection;
            }
        }
    }
}
