using System;
using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;

namespace BeamDistribution
{
    /// <summary>
    /// A direction operation kept as a polyline: each curve is taken by points
    /// along its parameter range, lengths and points are measured along the polyline.
    /// </summary>
    internal abstract class DirectionOperationBase : IDirectionOperation
    {
        private const int CurveSteps = 32;
        private const double Tolerance = 1e-6;

        private readonly List<Point3D> points = new List<Point3D>();

        /// <summary>The points of the line in order, built by Build().</summary>
        protected abstract IEnumerable<Point3D> BuildPoints();

        public void Build()
        {
            points.Clear();
            foreach (Point3D point in BuildPoints())
            {
                if (point != null && (points.Count == 0 || points[points.Count - 1].Distance(point) > Tolerance))
                    points.Add(point);
            }
        }

        public virtual bool IsClosed() => points.Count > 2 && points[0].Distance(points[points.Count - 1]) <= Tolerance;

        public double GetLength()
        {
            double length = 0;
            for (int index = 1; index < points.Count; index++)
                length += points[index - 1].Distance(points[index]);
            return length;
        }

        public Point3D GetPoint(double distance)
        {
            if (points.Count == 0)
                return null;
            int index = FindSegment(ref distance);
            if (index < 0)
                return new Point3D(points[0]);
            Direction segment = points[index + 1] - points[index];
            double length = segment.Magnitude;
            return length <= Tolerance ? new Point3D(points[index]) : points[index] + segment * (Math.Min(distance, length) / length);
        }

        public Direction GetTangent(double distance)
        {
            int index = FindSegment(ref distance);
            return index < 0 ? null : (points[index + 1] - points[index]).NormalizedVector();
        }

        /// <summary>The segment the distance falls on (the last one past the end); the distance made local to it.</summary>
        private int FindSegment(ref double distance)
        {
            if (points.Count < 2)
                return -1;
            for (int index = 0; index < points.Count - 1; index++)
            {
                double length = points[index].Distance(points[index + 1]);
                if (distance <= length + Tolerance || index == points.Count - 2)
                    return index;
                distance -= length;
            }
            return points.Count - 2;
        }

        /// <summary>The points of an edge's curve over its interval, from its start (or its end when reversed).</summary>
        protected static IEnumerable<Point3D> EdgePoints(BaseEdge edge, bool reversed)
        {
            if (edge?.Curve == null || edge.Interval == null)
                yield break;
            int steps = edge.Curve is BaseLineCurve ? 1 : CurveSteps;
            for (int step = 0; step <= steps; step++)
            {
                double t = reversed ? 1.0 - (double)step / steps : (double)step / steps;
                yield return edge.Curve.Eval(edge.Interval.Start + (edge.Interval.End - edge.Interval.Start) * t);
            }
        }
    }
}
