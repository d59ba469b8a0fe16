using f;
using TFlex.Model.Model3D.Geometry;

namespace G
{
    /// <summary>
    /// The thickness given to a rod feature along a path; and where two rods meet.
    /// </summary>
    public class GC
    {
        /// <summary>
        /// The joint of the two rods: null when their axes are parallel.
        /// </summary>
        public static RodJoint GetJoint(Rod first, Rod second)
        {
            Axis a1 = first.Axis;
            Axis a2 = second.Axis;
            if (a1.Direction.CrossProduct(a2.Direction).Magnitude < 1e-9)
                return null;
            Point3D p1 = a1.LineNearPoints(a2);
            Point3D p2 = a2.LineNearPoints(a1);
            var point = new Point3D((p1.X + p2.X) / 2, (p1.Y + p2.Y) / 2, (p1.Z + p2.Z) / 2);
            // The first rod's direction is taken towards the joint, the second's away from it: the parts they
            // keep run from the joint along -d1 and d2, so their sum is the normal of the plane halving the
            // angle between those parts, with each part on its own side of it.
            Direction d1 = point.Distance(first.End) < point.Distance(first.Start) ? a1.Direction : -a1.Direction;
            Direction d2 = point.Distance(second.Start) < point.Distance(second.End) ? a2.Direction : -a2.Direction;
            Direction normal = (d1 + d2).NormalizedVector();
            var mitre = new BasePlane(point, normal, normal.MakeOrtho());
            // The other plane halving the angle between the axes (the mitre mirrored) stands square to the mitre.
            Direction other = (d1 - d2).NormalizedVector();
            var mirrored = new BasePlane(point, other, other.MakeOrtho());
            return new RodJoint(mitre, mirrored, point, a1.Direction, a2.Direction);
        }
    }
}
