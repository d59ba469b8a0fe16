// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D.Geometry
{
    public class ModelFace
    {
        public ModelFace(FaceGeometry geometry)
        {
            Geometry = geometry;
        }

        public FaceGeometry Geometry { get; }
    }
}
