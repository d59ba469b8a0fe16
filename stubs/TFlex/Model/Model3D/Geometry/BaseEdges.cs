// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>The edges of a face, in order.</summary>
    public class BaseEdges : IEnumerable<BaseEdge>
    {
        private readonly List<BaseEdge> edges;

        public BaseEdges(params BaseEdge[] edges)
        {
            this.edges = new List<BaseEdge>(edges);
        }

        public BaseEdge this[int index] => edges[index];

        public int Length => edges.Count;

        public IEnumerator<BaseEdge> GetEnumerator() => edges.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
