// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>The vertices of a body, in order.</summary>
    public class BaseVertices : IEnumerable<BaseVertex>
    {
        private readonly List<BaseVertex> vertices;

        public BaseVertices(params BaseVertex[] vertices)
        {
            this.vertices = new List<BaseVertex>(vertices);
        }

        /// <summary>The vertices of an array, in its order.</summary>
        public static implicit operator BaseVertices(BaseVertex[] vertices) => new BaseVertices(vertices ?? new BaseVertex[0]);

        public BaseVertex this[int index] => vertices[index];

        public int Length => vertices.Count;

        public IEnumerator<BaseVertex> GetEnumerator() => vertices.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
