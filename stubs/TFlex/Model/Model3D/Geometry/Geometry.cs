// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>The common base of the host's geometric things: planes and topology elements (faces, edges, vertices).</summary>
    public class Geometry
    {
        /// <summary>The model object the geometry was taken from (a topology reference), when it was taken from one.</summary>
        public Object3D Reference { get; set; }
    }
}
