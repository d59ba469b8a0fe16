using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;

namespace BeamDistribution
{
    /// <summary>The line of a picked loop: its edges in order, closed.</summary>
    internal class LoopOperation : DirectionOperationBase
    {
        private readonly BaseLoop loop;

        public LoopOperation(BaseLoop loop)
        {
            this.loop = loop;
            Build();
        }

        protected override IEnumerable<Point3D> BuildPoints()
        {
            foreach (BaseEdge edge in loop?.Edges ?? new BaseEdge[0])
                foreach (Point3D point in EdgePoints(edge, false))
                    yield return point;
        }

        /// <summary>A loop always closes on itself.</summary>
        public override bool IsClosed() => true;
    }
}
