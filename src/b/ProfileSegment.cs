using Geometry;

namespace b
{
    /// <summary>
    /// One piece of a flat outline: a curve taken over a parameter range (an angle range for arcs),
    /// with the object it was made from and that object's name. Lines and arcs derive from it.
    /// </summary>
    public abstract class ProfileSegment
    {
        private readonly AngleRange range;

        protected ProfileSegment(AngleRange range)
        {
            this.range = range;
        }

        /// <summary>The parameter range the curve is taken over.</summary>
        public AngleRange GetDirection()
        {
            return range;
        }

        public abstract Point2D GetStart();

        public abstract Point2D GetEnd();

        /// <summary>The drawing object or curve the segment was converted from, if any.</summary>
        public object Source { get; set; }

        public string Name { get; set; }
    }
}
