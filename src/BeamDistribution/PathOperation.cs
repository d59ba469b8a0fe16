/*
 * Turns a picked 3D path into an ordered run of points: the constructor stores the path and calls
 * Build, and BuildPoints yields the points of every edge of every contour body in turn.
 */
using System.Collections.Generic;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace BeamDistribution
{
    /// <summary>The line of a picked 3D path: the edges of its wire bodies in order.</summary>
    internal class PathOperation : DirectionOperationBase
    {
        private readonly Path3D path;

        public PathOperation(Path3D path)
        {
            this.path = path;
            Build();
        }

        protected override IEnumerable<Point3D> BuildPoints()
        {
            ModelBodies contour = path?.Geometry?.Contour;
            // A null path, geometry or contour gives a length of 0, so no points are yielded.
            for (int index = 0; index < (contour?.Length ?? 0); index++)
                foreach (BaseEdge edge in contour[index].Edges)
                    foreach (Point3D point in EdgePoints(edge, false))
                        yield return point;
        }
    }
}
