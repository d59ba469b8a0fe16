using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace BeamDistribution
{
    /// <summary>
    /// The point of an edge the user clicked on: the point of the edge's curve
    /// nearest to the ray the document's 3D view casts through the cursor; the edge's start without a 3D view.
    /// </summary>
    internal static class PointResolver
    {
        private const int Steps = 64;

        public static BasePoint3D GetPickedPoint(Document document, BaseEdge edge, int x, int y)
        {
            if (edge?.Curve == null || edge.Interval == null)
                return null;
            FloatVector origin = null;
            FloatVector direction = null;
            (document?.ActiveView as View3D)?.PointToRay(x, y, ref origin, ref direction);
            Point3D best = edge.Curve.Eval(edge.Interval.Start);
            if (origin == null || direction == null)
                return best;
            var rayOrigin = new Point3D(origin.X, origin.Y, origin.Z);
            var rayDirection = new Direction(direction.X, direction.Y, direction.Z).NormalizedVector();
            double bestDistance = double.MaxValue;
            for (int step = 0; step <= Steps; step++)
            {
                Point3D point = edge.Curve.Eval(edge.Interval.Start + (edge.Interval.End - edge.Interval.Start) * step / Steps);
                if (point == null)
                    continue;
                Direction offset = point - rayOrigin;
                double distance = (offset - rayDirection * (offset * rayDirection)).Magnitude;
                if (distance < bestDistance)
                {
                    bestDistance = distance;
                    best = point;
                }
            }
            return best;
        }
    }
}
