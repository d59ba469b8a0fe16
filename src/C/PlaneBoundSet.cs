using TFlex.Model.Model3D.Geometry;

namespace C
{
    /// <summary>
    /// A bounded patch of a plane: a side of a profile's bounding
    /// box over a stretch of the profile. <see cref="FindSurfacePoint"/> (also called as A) answers where a surface
    /// meets the patch's edges, as the UV of that point on the surface, or null when it does not.
    /// </summary>
    public interface PlaneBoundSet
    {
        UV? FindSurfacePoint(BaseSurface surface);

        UV? A(BaseSurface surface);
    }
}
