/*
 * Event data holding the fixation point chosen in the selector, fixed at construction.
 */
namespace Measurement
{
    public class PointFixationArgs
    {
        private readonly D.FixationPoint _point;

        public D.FixationPoint Point
        {
            get { return _point; }
        }

        public PointFixationArgs(D.FixationPoint point)
        {
            _point = point;
        }
    }
}
