using System.Collections.Generic;
using App.Controls;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace G
{
    /// <summary>
    /// Lays profiles along paths (the grating builder lays its rods along the
    /// paths of a platform fragment). Each segment of the path gets a fragment of the profile between the segment's
    /// ends, placed by the profile's builder (021's FragmentBuilder), its Y axis along the offset direction.
    /// </summary>
    public class GeometryFactory
    {
        public PathFragment CreatePathFragment(Document document, Path3D path, global::Stairs.Catalog.Dimension profile, BaseDirection offsetDirection,
            Parameter angle, PathKind kind, bool hidden)
        {
            if (document == null || path == null || profile == null)
                return null;
            double scale = document.GetScale();
            var fragments = new List<Fragment3D>();
            foreach (Path3D.Path3DSegment segment in path.Path3DSegments)
            {
                if (segment?.Start == null || segment.End == null)
                    continue;
                Node3D start = CreateNode(document, segment.Start, scale);
                Node3D end = CreateNode(document, segment.End, scale);
                ModelDirection direction = offsetDirection == null ? null : new ModelDirection(offsetDirection);
                Fragment3D fragment = profile.GetBuilder().CreateFragment(document, start, end, direction, false);
                if (fragment != null && hidden)
                    fragment.HideHelperObjects();
                fragments.Add(fragment);
            }
            return new PathFragment(path, fragments) { Kind = kind };
        }

        private static Node3D CreateNode(Document document, BasePoint3D point, double scale)
        {
            var node = new CoordinateNode3D(document) { X = point.X / scale, Y = point.Y / scale, Z = point.Z / scale };
            node.Regenerate(false);
            return node;
        }
    }
}
