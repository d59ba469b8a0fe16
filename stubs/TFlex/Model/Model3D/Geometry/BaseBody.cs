// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;
using System.Linq;

namespace TFlex.Model.Model3D.Geometry
{
    public class BaseBody
    {
        private static uint lastHandle;

        /// <summary>The kernel's handle of the body: each body gets its own, never 0.</summary>
        public uint BodyHandle { get; } = ++lastHandle;
        public List<ModelFace> Faces { get; } = new List<ModelFace>();

        /// <summary>The loops that bound the body's sheet: one outer loop and any inner ones.</summary>
        public List<BaseLoop> Loops { get; } = new List<BaseLoop>();

        /// <summary>The edges of the body.</summary>
        public BodyEdges Edges { get; set; } = new BodyEdges();

        /// <summary>
        /// The plane a wire body lies in, as a plane surface (its origin the first point of its edges, its normal from the
        /// first two directions along them that are not parallel); null when its edges do not lie in one plane.
        /// </summary>
        public BasePlaneSurface PlaneIfWire
        {
            get
            {
                var points = Edges.SelectMany(edge => edge.GetPolyline()).ToList();
                if (points.Count < 3)
                    return null;
                var origin = points[0];
                Direction normal = null, xAxis = null;
                foreach (var point in points.Skip(1))
                {
                    var along = point - origin;
                    if (along.Length < 1e-9)
                        continue;
                    if (xAxis == null)
                        xAxis = along.NormalizedVector();
                    else if (xAxis.CrossProduct(along).Length > 1e-9)
                    {
                        normal = xAxis.CrossProduct(along).NormalizedVector();
                        break;
                    }
                }
                if (normal == null || points.Any(point => Math.Abs((point - origin) * normal) > 1e-9))
                    return null;
                return new BasePlaneSurface(new Plane(origin, normal, xAxis));
            }
        }

        /// <summary>The points the body is known by (its corners or vertices); none for a plain body.</summary>
        protected virtual IEnumerable<BasePoint3D> KnownPoints() => new BasePoint3D[0];

        /// <summary>
        /// The point of the body furthest along the first direction; ties are settled by the second, then the third
        /// direction. Null when the body has no known points.
        /// </summary>
        public Point3D FindExtreme(BaseDirection first, BaseDirection second, BaseDirection third)
        {
            BasePoint3D best = null;
            foreach (BasePoint3D point in KnownPoints())
            {
                if (best == null || Compare(point, best, first, second, third) > 0)
                    best = point;
            }
            return best == null ? null : new Point3D(best);
        }

        private static int Compare(BasePoint3D a, BasePoint3D b, params BaseDirection[] directions)
        {
            foreach (BaseDirection d in directions)
            {
                double difference = (a.X - b.X) * d.X + (a.Y - b.Y) * d.Y + (a.Z - b.Z) * d.Z;
                if (Math.Abs(difference) > 1e-9)
                    return difference > 0 ? 1 : -1;
            }
            return 0;
        }

        /// <summary>The box around the body's face vertices and (for a model body) its edges' points; null when it has none.</summary>
        public Box3D FindBoundBox()
        {
            List<BasePoint3D> points = new List<BasePoint3D>();
            foreach (ModelFace face in Faces)
            {
                foreach (BaseVertex vertex in face.Vertices)
                {
                    points.Add(vertex.Point);
                }
            }
            if (this is ModelBody body)
            {
                foreach (ModelEdge edge in body.Edges)
                {
                    points.AddRange(edge.GetPolyline());
                }
            }
            if (points.Count == 0)
            {
                return null;
            }
            Box3D box = new Box3D();
            box.Minimum = new Point3D(points.Min(p => p.X), points.Min(p => p.Y), points.Min(p => p.Z));
            box.Maximum = new Point3D(points.Max(p => p.X), points.Max(p => p.Y), points.Max(p => p.Z));
            return box;
        }

        /// <summary>The vertices of the body (of a wire, in order along it).</summary>
        public BaseVertices Vertices { get; set; } = new BaseVertices();
    
        /// <summary>Where a point lies with regard to a body.</summary>
        public enum Enclosure
        {
            Outside = 0,
            OnBoundary = 1,
            Inside = 2
        }

        /// <summary>Where the point lies with regard to the body, judged by the body's bound box (exact for boxes); Outside when the body has no points.</summary>
        public Enclosure ContainsPoint(BasePoint3D point)
        {
            const double tolerance = 1e-9;
            Box3D box = FindBoundBox();
            if (box == null || point == null)
                return Enclosure.Outside;
            bool[] within = { point.X >= box.Minimum.X - tolerance && point.X <= box.Maximum.X + tolerance, point.Y >= box.Minimum.Y - tolerance && point.Y <= box.Maximum.Y + tolerance, point.Z >= box.Minimum.Z - tolerance && point.Z <= box.Maximum.Z + tolerance };
            if (!within.All(w => w))
                return Enclosure.Outside;
            bool inner = point.X > box.Minimum.X + tolerance && point.X < box.Maximum.X - tolerance && point.Y > box.Minimum.Y + tolerance && point.Y < box.Maximum.Y - tolerance && point.Z > box.Minimum.Z + tolerance && point.Z < box.Maximum.Z - tolerance;
            return inner ? Enclosure.Inside : Enclosure.OnBoundary;
        }

        public Enclosure ContainsPoint(ModelPoint3D point) => ContainsPoint(new BasePoint3D(point.X, point.Y, point.Z));
}
}
