using System.Collections;
using System.Collections.Generic;

namespace C
{
    /// <summary>Points found on one axis.</summary>
    public class CurvePointCollection : IEnumerable<CurvePoint>
    {
        private readonly List<CurvePoint> points;

        public CurvePointCollection(IEnumerable<CurvePoint> points, Axis2 axis)
        {
            // The points are copied, so later changes to the source do not affect this collection,
            // and a null source throws ArgumentNullException.
            this.points = new List<CurvePoint>(points);
            Axis = axis;
        }

        public Axis2 Axis { get; }

        public int Count => points.Count;

        public IEnumerator<CurvePoint> GetEnumerator() => points.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
