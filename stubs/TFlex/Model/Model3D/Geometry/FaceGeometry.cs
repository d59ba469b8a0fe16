// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D.Geometry
{
    public class FaceGeometry
    {
        public FaceGeometry(Direction planeDirection)
        {
            PlaneDirection = planeDirection;
        }

        /// <summary>The normal of a planar face.</summary>
        public Direction PlaneDirection { get; }
    }
}
