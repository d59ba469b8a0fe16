// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D.Geometry
{
    public class ModelEdge : BaseEdge
    {
        public EdgeGeometry Geometry { get; } = new EdgeGeometry();

        /// <summary>Points along the edge from its start to its end, in the model's units (metres).</summary>
        public List<Point3D> Points { get; } = new List<Point3D>();
    
        public override IList<Point3D> GetPolyline() => Points;

        /// <summary>The point of the edge (its polyline) nearest to the given one; null when the edge has no points.</summary>
        public Point3D RangePoint(BasePoint3D point)
        {
            Point3D best = null;
            double bestDistance = double.MaxValue;
            for (int i = 0; i < Points.Count; i++)
            {
                Point3D candidate = Points[i];
                if (i + 1 < Points.Count)
                {
                    Direction along = Points[i + 1] - Points[i];
                    double length2 = along.DotProduct(along);
                    double t = length2 > 0 ? Math.Max(0.0, Math.Min(1.0, (point - Points[i]).DotProduct(along) / length2)) : 0.0;
                    candidate = Points[i] + along * t;
                }
                double distance = candidate.Distance(point);
                if (distance < bestDistance)
                {
                    bestDistance = distance;
                    best = candidate;
                }
            }
            return best;
        }

        /// <summary>The loops the edge is part of.</summary>
        public List<ModelLoop> Loops { get; } = new List<ModelLoop>();
    }
}
