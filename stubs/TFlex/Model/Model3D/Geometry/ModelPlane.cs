// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A plane of the model: a plane that belongs to a 3D object of a document.</summary>
    public class ModelPlane : BasePlane
    {
        public ModelPlane(BasePoint3D origin, BaseDirection normal, BaseDirection xAxis) : base(origin, normal, xAxis)
        {
        }

        /// <summary>The object the plane belongs to.</summary>
        public Object3D Owner { get; set; }
    }
}
