using System.Collections.Generic;

namespace C
{
    /// <summary>
    /// A connected chain of curve segments, one contour of a profile (049's
    /// ProfileExtrusionOperation turns each into a wire; D.ConstraintSource makes them).
    /// </summary>
    public class CurveChain
    {
        private readonly List<CurveSegment> segments;

        public CurveChain(IEnumerable<CurveSegment> segments)
        {
            this.segments = new List<CurveSegment>(segments);
        }

        /// <summary>The segments in order along the chain.</summary>
        public IEnumerable<CurveSegment> GetSegments() => segments;
    }
}
