using System.Linq;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace e
{
    /// <summary>
    /// A rod fragment linked at the point where a connection is made on it: the link's target (c(),
    /// GetTarget()) is the rod with its axis, from the fragment's start LCS to its end LCS; GetPoint() is
    /// the point. It works out which end of the rod meets a face or plane.
    /// </summary>
    public class AssociationLink
    {
        private readonly LinkTarget target;
        private readonly BasePoint3D point;

        public AssociationLink(Fragment3D fragment, BasePoint3D point)
        {
            target = new LinkTarget(fragment);
            this.point = point;
        }

        /// <summary>The link of the fragment at the point; null without a fragment.</summary>
        public static AssociationLink Create(Fragment3D fragment, BasePoint3D point) => fragment == null ? null : new AssociationLink(fragment, point);

        public LinkTarget c() => target;

        public LinkTarget GetTarget() => target;

        /// <summary>The point the link is made at.</summary>
        public BasePoint3D GetPoint() => point;

        /// <summary>Which end of the rod lies on the face (its plane); null when the face has no plane.</summary>
        public F.SolveResult FindNearerEnd(ModelFace face, ParameterNames.ConstraintFlag flag, double gap) => FindNearerEnd(face?.Geometry?.Plane, gap, null);

        /// <summary>
        /// Which end of the rod lies nearer the plane (true: its end, false: its start); null without
        /// a plane or without the rod's two LCSs.
        /// </summary>
        public F.SolveResult FindNearerEnd(BasePlane plane, double gap, object options)
        {
            LCS start = FragmentOps.A(this, LcsNames.rw);
            LCS end = FragmentOps.A(this, LcsNames.rX);
            if (plane == null || start == null || end == null)
                return null;
            double toStart = plane.PointProjection(start.Geometry.Origin).Distance(start.Geometry.Origin);
            double toEnd = plane.PointProjection(end.Geometry.Origin).Distance(end.Geometry.Origin);
            return new F.SolveResult(toEnd < toStart, gap);
        }
    }
}
