using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace a
{
    /// <summary>
    /// Tells whether a reference coordinate system belongs to a fragment
    /// (FragmentInfoFactory finds the parts fixed to a fragment's coordinate systems).
    /// </summary>
    internal static class SelectionMatcher
    {
        public static bool BelongsToFragment(ReferenceLCS lcs, Fragment3D fragment) => lcs?.Fragment != null && lcs.Fragment == fragment;

        /// <summary>
        /// The direction of a profile along a path when its operation stores none: the X axis of a
        /// selected coordinate system; else the direction from the start to the end of the path's
        /// first segment; null when neither is there.
        /// </summary>
        public static BaseDirection ResolveDirection(object selected, Document document, Path3D path)
        {
            if (selected is LCS lcs && lcs.Geometry != null)
                return new Direction(lcs.Geometry.DirectionX);
            Path3D.Path3DSegment segment = path?.Path3DSegments?.FirstOrDefault(item => item.Start != null && item.End != null);
            if (segment != null)
                return new Direction(segment.End.X - segment.Start.X, segment.End.Y - segment.Start.Y, segment.End.Z - segment.Start.Z);
            return null;
        }
    }
}
