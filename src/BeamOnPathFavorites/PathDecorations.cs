using System.Collections.Generic;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;

namespace BeamOnPathFavorites
{
    /// <summary>The preview of a beam on a path: a line along each of the path's segments.</summary>
    public class PathDecorations
    {
        private readonly Path3D path;

        public PathDecorations(Path3D path)
        {
            this.path = path;
        }

        public IEnumerable<Decoration> GetDecorations(double length, float width, float size)
        {
            var decorations = new List<Decoration>();
            // With no path, geometry or contour, the result is an empty list rather than null.
            if (path?.Geometry?.Contour == null || path.Geometry.Contour.Length == 0)
                return decorations;
            int index = 0;
            // Only the first contour is drawn, and any further contours are ignored.
            foreach (var edge in path.Geometry.Contour[0].Edges)
            {
                // Edges that are not model edges, or that have fewer than two vertices, are
                // skipped.
                if (!(edge is ModelEdge modelEdge) || modelEdge.Vertices == null || modelEdge.Vertices.Length < 2)
                    continue;
                BasePoint3D start = (modelEdge.Vertices[0] as ModelVertex)?.Geometry?.Point;
                BasePoint3D end = (modelEdge.Vertices[1] as ModelVertex)?.Geometry?.Point;
                if (start != null && end != null)
                    decorations.Add(new DecorationLine((index++).ToString(), new FloatVector((float)start.X, (float)start.Y, (float)start.Z), new FloatVector((float)end.X, (float)end.Y, (float)end.Z)));
            }
            return decorations;
        }
    }
}
