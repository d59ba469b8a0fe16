using System.Collections;
using System.Collections.Generic;
using Geometry;

namespace a
{
    /// <summary>
    /// Outcome of intersecting two sketch curves: a state and the points found, in the order added.
    /// </summary>
    public class IntersectionResult : IEnumerable<IntersectionPoint>
    {
        private Core.ResultState state;
        private readonly HitList hits = new HitList();

        public Core.ResultState State()
        {
            return state;
        }

        public void SetState(Core.ResultState value)
        {
            state = value;
            hits.Owner = value;
        }

        public void Add(IntersectionPoint point)
        {
            hits.Add(point);
        }

        public IEnumerator<IntersectionPoint> GetEnumerator()
        {
            return hits.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return hits.GetEnumerator();
        }
    }
}
