/*
 * Wraps a 3D path together with the curve segments taken from it, an optional point list and the
 * model object it was picked from. Both constructors call FillSegments, which fills the list and
 * count from the path. A null or segment-less path leaves the list empty. A single-segment path
 * yields one segment, built from the first edge of the path's contour. Any longer path takes the
 * edges BendLineBuilder.GetPathEdges returns.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Fragments
{
    public class BendConstraint
    {
        public Path3D Path { get; }
        public List<I.CurveSegment> Segments { get; }
        /// <summary>
        /// Stays 0 when FillSegments returns early for an empty path.
        /// </summary>
        public int SegmentCount { get; private set; }
        public List<Point3D> Points { get; }
        public ModelObject Owner { get; }

        public BendConstraint(Path3D w, Document d, ModelObject mo2d3d)
        {
            Path = w;
            Segments = new List<I.CurveSegment>();
            // Only the second constructor supplies points; paths built from this one keep Points
            // null.
            Points = null;
            FillSegments(d);
            Owner = mo2d3d;
        }

        public BendConstraint(Path3D v, List<Point3D> l, Document d, ModelObject mo3d2d)
        {
            Path = v;
            Segments = new List<I.CurveSegment>();
            Points = l;
            Owner = mo3d2d;
            FillSegments(d);
        }

        // The names the connector builder reads the entry by (its PathItem): the path, its segments,
        // their count, the object picked for it.
        public Path3D A() => Path;

        public List<I.CurveSegment> a() => Segments;

        public int B() => SegmentCount;

        public ModelObject C() => Owner;

        /// <summary>The edit command's name of the object picked for the path.</summary>
        public ModelObject GetObject() => Owner;

        private void FillSegments(Document r)
        {
            // contour empty
            if (Path == null || Path.Path3DSegments == null || Path.Path3DSegments.Count() <= 0)
            {
                return;
            }

            // With one segment, the contour is cast to ModelBodies and its first body's first edge
            // becomes the only segment, created with 0 as the second argument.
            if (Path.Path3DSegments.Count() == 1)
            {
                // один контур, один элемент
                Segments.Add(EdgeDirectionHelper.CreateSegment(((ModelBodies)Path.Geometry.Contour)[0].Edges[0], 0));
                SegmentCount = 1;
                return;
            }

            // For two or more segments, each edge GetPathEdges yields is copied in order into the
            // list the constructor created.
            var mc = BendLineBuilder.GetPathEdges(Path, false);

            foreach (var item in mc)
            {
                Segments.Add(item);
            }

            SegmentCount = Segments.Count;
        }
    }
}
