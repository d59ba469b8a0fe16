// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>One point where a curve meets a face.</summary>
    public class FaceCurveIntersectionItem
    {
        public double ParametersOnCurve { get; set; }

        public Point3D IntersectionPoint { get; set; }

        public UV SurfaceUV { get; set; }
    }
}
