using System.Collections.Generic;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Fragments
{
    /// <summary>A bend sweep's path given as a 3D path: the edges of its first contour.</summary>
    public class EdgeSource : PathSource
    {
        private readonly Path3D path;

        public EdgeSource(Path3D path)
        {
            this.path = path;
        }

        public override List<BaseEdge> GetEdges()
        {
            var edges = new List<BaseEdge>();
            if (path?.Geometry?.Contour != null && path.Geometry.Contour.Length > 0 && path.Geometry.Contour[0].Edges != null)
                edges.AddRange(path.Geometry.Contour[0].Edges);
            return edges;
        }
    }
}
