// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A plane given by origin, normal and X axis.</summary>
    public class Plane : BasePlane
    {
        public Plane(BasePoint3D origin, BaseDirection normal, BaseDirection xAxis) : base(origin, normal, xAxis)
        {
        }
    }
}
