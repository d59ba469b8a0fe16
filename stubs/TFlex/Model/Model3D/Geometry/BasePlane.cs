// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A plane: origin, normal and X axis.</summary>
    public class BasePlane
    {
        public BasePlane(BasePoint3D origin, BaseDirection normal, BaseDirection xAxis)
        {
            Origin = origin;
            Normal = normal;
            XAxis = xAxis;
        }

        public BasePoint3D Origin { get; }

        public BaseDirection Normal { get; }

        public BaseDirection XAxis { get; }
    }
}
