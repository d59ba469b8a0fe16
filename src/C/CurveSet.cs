using System.Collections.Generic;

namespace C
{
    /// <summary>The hits found on a curve (049's arc bend collects where a curve meets its boundary).</summary>
    public class CurveSet : List<CurveHit>
    {
        public CurveSet(IEnumerable<CurveHit> hits, CircleCurveHelper curve) : base(hits)
        {
            Curve = curve;
        }

        /// <summary>The curve the hits lie on.</summary>
        public CircleCurveHelper Curve { get; }
    }
}
