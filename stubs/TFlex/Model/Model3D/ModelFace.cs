// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>A face of a body.</summary>
    public class ModelFace : BaseFace
    {
        public FaceGeometry Geometry { get; } = new FaceGeometry();

        public BaseSurface Surface { get; set; }
    }
}
