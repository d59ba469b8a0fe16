using System.Collections.Generic;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace BeamDistribution
{
    /// <summary>The line of a picked 3D path: the edges of its contours in order (written for the build from its callers).</summary>
    internal class PathOperation : DirectionOperationBase
    {
        private readonly Path3D path;

        public PathOperation(Path3D path)
        {
            this.path = path;
            D();
        }

        protected override IEnumerable<Point3D> BuildPoints()
        {
            foreach (ModelContour contour in path?.Geometry?.Contour ?? new ModelContour[0])
                foreach (BaseEdge edge in contour.Edges)
                    foreach (Point3D point in EdgePoints(edge, false))
                        yield return point;
        }
    }
}
