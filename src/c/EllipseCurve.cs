using b;
using C;
using Geometry;

namespace c
{
    /// <summary>An elliptic arc of an outline: its ellipse taken over a parameter range.</summary>
    public class EllipseCurve : ProfileSegment
    {
        private readonly Ellipse ellipse;

        public EllipseCurve(Ellipse ellipse, AngleRange range) : base(range)
        {
            this.ellipse = ellipse;
        }

        public Ellipse GetCurve()
        {
            return ellipse;
        }

        /// <summary>
        /// The centre belongs to the whole ellipse and doesn't depend on the segment's range.
        /// </summary>
        public Point2D GetCenter()
        {
            return ellipse.Center;
        }

        /// <summary>
        /// The parameter goes straight to the ellipse and isn't limited to this segment's range.
        /// </summary>
        public Point2D PointAt(double parameter)
        {
            return ellipse.PointAt(parameter);
        }

        /// <summary>
        /// The ends are the ellipse's points at GetDirection()'s Start and End parameters.
        /// </summary>
        public override Point2D GetStart()
        {
            return ellipse.PointAt(GetDirection().Start);
        }

        public override Point2D GetEnd()
        {
            return ellipse.PointAt(GetDirection().End);
        }
    }
}
