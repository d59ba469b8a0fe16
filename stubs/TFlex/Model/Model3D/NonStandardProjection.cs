// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>A projection onto a given plane or workplane.</summary>
    public abstract class NonStandardProjection : Projection
    {
        protected NonStandardProjection(Document document) : base(document)
        {
        }

        public BasePlane ViewPlane { get; set; }

        public Workplane ViewWorkplane { get; private set; }

        /// <summary>The view plane becomes the workplane's plane.</summary>
        public void SetViewWorkplane(Workplane workplane)
        {
            ViewWorkplane = workplane;
            if (workplane?.Geometry != null)
            {
                ViewPlane = workplane.Geometry.Plane;
            }
        }
    }
}
