// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>
    /// A node on a wire at a parameter: Param 0 is the wire's start (its end when measured from the end), 1 the other end, along the wire's length; its
    /// point is computed when it is regenerated (on a curved edge by the curve, on a straight one between its vertices).
    /// </summary>
    public class OnWirePoint : Node3D
    {
        /// <summary>Where the parameter is measured from: the wire's start or its end.</summary>
        public enum ReferenceType
        {
            Start,
            End,
            // the name 037 places its middle points under: measured as from the start.
            WorldCoordinateSystem = Start,
        }

        public enum ParameterizationType { NormalizedParameter }

        public OnWirePoint(Document document) : base(document)
        {
        }

        /// <summary>The wire: a path's bodies or an edge's curve.</summary>
        public object Path { get; set; }

        public ReferenceType Reference { get; set; }

        public ParameterizationType Parameterization { get; set; }

        public Parameter Param { get; set; } = new Parameter(0.0);

        public override void Regenerate(bool updateOnly)
        {
            base.Regenerate(updateOnly);
            if (Path is BaseCurve curve)
            {
                Point3D point = curve.Eval(Param.Value);
                if (point != null)
                    Geometry.Point = new BasePoint3D(point.X, point.Y, point.Z);
                return;
            }
            List<BaseEdge> edges = !(Path is ModelBodies bodies) ? new List<BaseEdge>() : bodies.SelectMany(body => body.Edges).Cast<BaseEdge>().ToList();
            if (edges.Count == 0)
                return;
            double[] lengths = edges.Select(EdgeLength).ToArray();
            double target = lengths.Sum() * (Reference == ReferenceType.End ? 1.0 - Param.Value : Param.Value);
            for (int i = 0; i < edges.Count; i++)
            {
                if (target <= lengths[i] || i == edges.Count - 1)
                {
                    double fraction = lengths[i] > 0 ? System.Math.Min(1.0, System.Math.Max(0.0, target / lengths[i])) : 0.0;
                    Geometry.Point = PointOn(edges[i], fraction);
                    return;
                }
                target -= lengths[i];
            }
        }

        private static double EdgeLength(BaseEdge edge)
        {
            if (edge.Curve != null && edge.Interval != null && edge.Curve.Eval(edge.Interval.Start) != null)
                return edge.Curve.Length(edge.Interval);
            BaseVertex[] vertices = edge.Vertices ?? new BaseVertex[0];
            return vertices.Length < 2 ? 0.0 : new Point3D(vertices[0].Point).Distance(new Point3D(vertices[vertices.Length - 1].Point));
        }

        private static BasePoint3D PointOn(BaseEdge edge, double fraction)
        {
            if (edge.Curve != null && edge.Interval != null && edge.Curve.Eval(edge.Interval.Start) != null)
                return edge.Curve.Eval(edge.Interval.Start + (edge.Interval.End - edge.Interval.Start) * fraction);
            BaseVertex[] vertices = edge.Vertices ?? new BaseVertex[0];
            if (vertices.Length == 0)
                return new BasePoint3D(0, 0, 0);
            BasePoint3D start = vertices[0].Point;
            BasePoint3D end = vertices[vertices.Length - 1].Point;
            return new BasePoint3D(start.X + (end.X - start.X) * fraction, start.Y + (end.Y - start.Y) * fraction, start.Z + (end.Z - start.Z) * fraction);
        }
    }
}
