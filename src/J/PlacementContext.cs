using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace J
{
    /// <summary>
    /// A placed profile fragment at a point, with the catalogue it came from
    /// (049's arc bend places its profile from it). The section runs along the fragment's coordinate system's X axis with
    /// its Z axis up.
    /// </summary>
    public class PlacementContext
    {
        private readonly Fragment3D fragment;
        private readonly D.ModelContext context;
        private readonly BasePoint3D point;

        public PlacementContext(Fragment3D fragment, D.ModelContext context, BasePoint3D point)
        {
            this.fragment = fragment;
            this.context = context;
            this.point = point;
        }

        /// <summary>The point; the fragment's origin when none was given.</summary>
        public BasePoint3D GetPoint() => point ?? fragment?.TargetLCS?.Geometry.Origin;

        public Direction GetRun() => fragment?.TargetLCS == null ? null : new Direction(fragment.TargetLCS.Geometry.DirectionX);

        public Direction GetUp() => fragment?.TargetLCS == null ? null : new Direction(fragment.TargetLCS.Geometry.DirectionZ);

        public FragmentSource GetSource() => fragment == null ? null : new FragmentVariablesSource(fragment);
    }
}
