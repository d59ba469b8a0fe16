using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model3D;
using CurveSegment = I.CurveSegment;

namespace App.Fragments
{
    /// <summary>
    /// A path a railing runs along, as picked: the path (A()), its segments (a(): a straight or arc segment for each edge
    /// of its contour, in order, made by EdgeDirectionHelper.CreateSegment), their count (B()) and the object picked for
    /// it (C()).
    /// </summary>
    public class PathItem
    {
        private readonly Path3D path;
        private readonly Document document;
        private readonly ModelObject picked;
        private readonly List<CurveSegment> segments = new List<CurveSegment>();

        public PathItem(Path3D path, Document document, ModelObject picked)
        {
            this.path = path;
            this.document = document;
            this.picked = picked;
            if (path?.Geometry?.Contour != null && path.Geometry.Contour.Count > 0)
            {
                int i = 0;
                foreach (TFlex.Model.Model3D.Geometry.BaseEdge edge in path.Geometry.Contour[0].Edges)
                    segments.Add(EdgeDirectionHelper.CreateSegment(edge, i++));
            }
        }

        public Path3D A() => path;

        public List<CurveSegment> a() => segments;

        public int B() => segments.Count;

        public ModelObject C() => picked;

        public Document GetDocument() => document;
    }
}
