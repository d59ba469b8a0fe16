// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A cylindrical surface given by its radius, axis and reference direction.</summary>
    public class CylinderSurface : BaseCylinderSurface
    {
        public CylinderSurface(double radius, BaseAxis axis, BaseDirection referenceDirection)
        {
            Radius = radius;
            Axis = axis;
            ReferenceDirection = referenceDirection == null ? null : new Direction(referenceDirection);
        }
    }
}
