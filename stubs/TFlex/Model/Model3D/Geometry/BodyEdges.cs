// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>The edges of a body, in order: read by count or length, and set from an array.</summary>
    public class BodyEdges : List<ModelEdge>
    {
        public BodyEdges() { }

        public BodyEdges(IEnumerable<ModelEdge> edges) : base(edges) { }

        public int Length => Count;

        public static implicit operator BodyEdges(ModelEdge[] edges) => new BodyEdges(edges);
    }
}
