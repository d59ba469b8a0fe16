using C;
using TFlex.Model.Model3D.Geometry;

namespace c
{
    /// <summary>
    /// A side of a profile's bounding box: the plane (its X axis
    /// runs along the profile, its origin on the profile's axis), the stretch along the profile and the stretch across
    /// it (along normal x X axis).
    /// </summary>
    public class PlaneBound : PlaneBoundSet
    {
        private readonly Plane plane;

        private readonly BaseInterval along;

        private readonly BaseInterval across;

        public PlaneBound(Plane plane, BaseInterval along, BaseInterval across)
        {
            this.plane = plane;
            this.along = along;
            this.across = across;
        }

        /// <summary>
        /// The first point where the surface meets one of the patch's two long edges (the lines along the profile at
        /// either end of the stretch across), within the stretch along; null when neither edge meets it.
        /// </summary>
        public UV? FindSurfacePoint(BaseSurface surface)
        {
            if (surface == null || plane == null)
            {
                return null;
            }
            Direction x = new Direction(plane.XAxis).NormalizedVector();
            Direction y = new Direction(plane.Normal).CrossProduct(x).NormalizedVector();
            Point3D origin = new Point3D(plane.Origin);
            foreach (double offset in new[] { across.Start, across.End })
            {
                LineCurve edge = new LineCurve(new Axis(origin + y * offset, x), along);
                IntersectCurveSurfaceData hits = surface.IntersectCurve(edge, along);
                if (hits != null && hits.Length > 0u)
                {
                    return hits[0u].UV;
                }
            }
            return null;
        }

        public UV? A(BaseSurface surface) => FindSurfacePoint(surface);
    }
}
