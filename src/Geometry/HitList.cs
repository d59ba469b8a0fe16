/*
 * Collects IntersectionPoint results tied to an owning ResultState. Count and Length report the
 * same number, and adding points or setting the owner is internal, so callers outside the assembly
 * can only read.
 */
using Core;
using System.Collections;
using System.Collections.Generic;

namespace Geometry
{
    public class HitList : IEnumerable<IntersectionPoint>
    {
        private ResultState data;
        private List<IntersectionPoint> intersections = new List<IntersectionPoint>();

        public int Count => intersections.Count;
        public int Length => intersections.Count;
        public ResultState Owner { get => data; internal set => data = value; }

        public IEnumerator<IntersectionPoint> GetEnumerator()
        {
            return ((IEnumerable<IntersectionPoint>)intersections).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable)intersections).GetEnumerator();
        }

        internal void Add(IntersectionPoint info)
        {
            intersections.Add(info);
        }
    }
}
