using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model3D.Geometry;

namespace BeamDistribution
{
    /// <summary>
    /// The line through picked nodes, in the order they were picked; with the
    /// panel's closing state set it goes back to the first node.
    /// </summary>
    internal class PointDirectionOperation : DirectionOperationBase
    {
        private readonly List<Point3D> nodes = new List<Point3D>();
        private bool closed;

        public void SetClosed(bool close) => closed = close;

        public void AddNode(Point3D point) => nodes.Add(point);

        protected override IEnumerable<Point3D> BuildPoints()
        {
            return closed && nodes.Count > 2 ? nodes.Concat(new[] { nodes[0] }) : nodes;
        }
    }
}
