// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    public class Operation : ModelObject
    {
        public Operation(Document document) : base(document)
        {
        }

        /// <summary>The stand-in operations have no bodies, so a ray never hits one.</summary>
        public static bool RayTest(Operation operation, FloatVector origin, FloatVector direction, ref Point3D point, ref double distance)
        {
            point = null;
            distance = 0;
            return false;
        }
    }
}
