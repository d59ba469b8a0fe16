using TFlex.Model.Model3D.Geometry;

namespace C
{
    /// <summary>
    /// A curve over a range of its parameter (049's ProfileExtrusionOperation
    /// makes a wire generator's segment of GetCurve() and GetInterval()).
    /// </summary>
    public class CurveSegment
    {
        private readonly BaseCurve curve;
        private readonly BaseInterval interval;

        public CurveSegment(BaseCurve curve, BaseInterval interval)
        {
            this.curve = curve;
            this.interval = interval;
        }

        /// <summary>The straight segment from one point to another: the line through them over the range between them.</summary>
        public static CurveSegment Line(BasePoint3D start, BasePoint3D end)
        {
            return new CurveSegment(new LineCurve(new Axis(start, (end - start).NormalizedVector())), new BaseInterval(0.0, start.Distance(end)));
        }

        /// <summary>The curve.</summary>
        public BaseCurve GetCurve() => curve;

        /// <summary>The range of the curve's parameter the segment covers.</summary>
        public BaseInterval GetInterval() => interval;
    }
}
