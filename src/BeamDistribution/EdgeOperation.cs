using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model3D.Geometry;

namespace BeamDistribution
{
    /// <summary>
    /// The line of picked edges, in the order they were picked: each edge is
    /// walked from the end away from the point where it was clicked to the other, so the row starts where the user
    /// clicked.
    /// </summary>
    internal class EdgeOperation : DirectionOperationBase
    {
        private readonly List<EdgeSample> samples = new List<EdgeSample>();

        /// <summary>An edge with the point it was picked at.</summary>
        public class EdgeSample
        {
            public EdgeSample(BaseEdge edge, BasePoint3D point)
            {
                Edge = edge;
                Point = point;
            }

            public BaseEdge Edge { get; }

            public BasePoint3D Point { get; }
        }

        public void AddSample(EdgeSample sample)
        {
            if (CanAdd(sample))
            {
                samples.Add(sample);
                Build();
            }
        }

        /// <summary>Whether the edge can join the line: an edge with a curve that is not in it yet.</summary>
        public bool CanAdd(EdgeSample sample)
        {
            return sample?.Edge?.Curve != null && samples.All(s => !ReferenceEquals(s.Edge, sample.Edge));
        }

        protected override IEnumerable<Point3D> BuildPoints()
        {
            foreach (EdgeSample sample in samples)
            {
                Point3D start = sample.Edge.Curve.Eval(sample.Edge.Interval.Start);
                Point3D end = sample.Edge.Curve.Eval(sample.Edge.Interval.End);
                bool reversed = sample.Point != null && start != null && end != null && end.Distance(sample.Point) < start.Distance(sample.Point);
                foreach (Point3D point in EdgePoints(sample.Edge, reversed))
                    yield return point;
            }
        }
    }
}
