// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A loop of edges of a face.</summary>
    public class ModelLoop : BaseLoop
    {
        public List<ModelEdge> Edges { get; } = new List<ModelEdge>();

        /// <summary>The loop's name.</summary>
        public string Name { get; set; }

        /// <summary>The faces the loop bounds.</summary>
        public BaseFace[] Faces { get; set; } = new BaseFace[0];

        /// <summary>The loop's geometry: the plane it lies in, when it is planar.</summary>
        public FaceGeometry Geometry { get; } = new FaceGeometry();
    }
}
