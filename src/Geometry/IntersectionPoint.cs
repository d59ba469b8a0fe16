/*
 * Holds one intersection's point together with its Start and End values. Its constructor and
 * setters are internal, so instances are created and filled inside the assembly.
 */
namespace Geometry
{
    public class IntersectionPoint
    {
        private double start;
        private double end;
        private Point2D point;

        public double Start { get => start; internal set => start = value; }
        public double End { get => end; internal set => end = value; }
        public Point2D Point { get => point; internal set => point = value; }

        internal IntersectionPoint()
        {
        }
    }
}
