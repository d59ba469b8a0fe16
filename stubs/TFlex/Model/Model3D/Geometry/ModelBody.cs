// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    public class ModelBody
    {
        public ModelBody(IEnumerable<ModelFace> faces, IEnumerable<ModelEdge> edges)
        {
            Faces = new List<ModelFace>(faces);
            Edges = new List<ModelEdge>(edges);
        }

        public IList<ModelFace> Faces { get; }

        public IList<ModelEdge> Edges { get; }
    }
}
