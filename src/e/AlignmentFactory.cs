using f;
using G;
using TFlex.Model.Model3D;

namespace e
{
    /// <summary>
    /// How two linked rods stand to each other: where their axes meet and the mitre plane between
    /// them (059's joint of two rods, G.GC); null when they are parallel or an axis is missing.
    /// </summary>
    public static class AlignmentFactory
    {
        public static F.AlignmentInfo GetAlignment(LinkTarget first, LinkTarget second)
        {
            Rod a = Rod(first);
            Rod b = Rod(second);
            if (a == null || b == null)
                return null;
            RodJoint joint = GC.GetJoint(a, b);
            return joint == null ? null : new F.AlignmentInfo(joint);
        }

        private static Rod Rod(LinkTarget target)
        {
            Fragment3D fragment = target?.a().a();
            LCS start = FragmentOps.A(fragment, LcsNames.rw);
            LCS end = FragmentOps.A(fragment, LcsNames.rX);
            return start == null || end == null ? null : new Rod(fragment, start.Geometry.Origin, end.Geometry.Origin);
        }
    }
}
