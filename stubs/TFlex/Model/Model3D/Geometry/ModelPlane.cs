// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>The plane of a model object (a work plane, a flat face).</summary>
    public class ModelPlane : Plane
    {
        public ModelPlane(BasePoint3D origin, BaseDirection normal, BaseDirection xAxis) : base(origin, normal, xAxis)
        {
        }
    }
}
