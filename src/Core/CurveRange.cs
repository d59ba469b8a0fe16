/*
 * Holds a curve together with an interval on it; the default constructor leaves both unset for
 * later assignment.
 */
using TFlex.Model.Model3D.Geometry;

namespace Core
{
    public sealed class CurveRange
    {
        public BaseCurve Curve { get; set; }

        public BaseInterval Interval { get; set; }

        public CurveRange()
        {
        }

        public CurveRange(BaseCurve curve, BaseInterval interval)
        {
            Curve = curve;
            Interval = interval;
        }
    }
}
