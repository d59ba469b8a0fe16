using D;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace j
{
    /// <summary>
    /// The end of a fragment where it is joined to another: built
    /// from the fragment's coordinate system, its origin is the given corner point when there is one, else the
    /// system's origin; its directions are the system's X and Z axes, as points (the corner solver takes them so).
    /// </summary>
    public class FragmentConnector : FragmentPoint
    {
        private readonly BasePoint3D corner;

        private BasePoint3D origin;

        private BasePoint3D directionX;

        private BasePoint3D directionZ;

        public FragmentConnector(Fragment3D fragment, ModelContext context, BasePoint3D corner)
        {
            Fragment = fragment;
            this.corner = corner;
        }

        public Fragment3D Fragment { get; }

        public void Build()
        {
            LCSGeometry geometry = Fragment?.TargetLCS?.Geometry;
            origin = corner ?? (geometry?.Origin == null ? null : new Point3D(geometry.Origin.X, geometry.Origin.Y, geometry.Origin.Z));
            directionX = geometry?.DirectionX == null ? null : new Point3D(geometry.DirectionX.X, geometry.DirectionX.Y, geometry.DirectionX.Z);
            directionZ = geometry?.DirectionZ == null ? null : new Point3D(geometry.DirectionZ.X, geometry.DirectionZ.Y, geometry.DirectionZ.Z);
        }

        public BasePoint3D GetOrigin() => origin;

        public BasePoint3D GetDirectionX() => directionX;

        public BasePoint3D GetDirectionZ() => directionZ;

        public override BasePoint3D B() => origin;
    }
}
