namespace B
{
    /// <summary>
    /// A point of a section plane turned about its origin (049's arc bend turns
    /// the profile's anchor and corners by the profile's rotation).
    /// </summary>
    public class PlanarPoint
    {
        private readonly PlanarOffset point;

        public PlanarPoint(double x, double y)
        {
            point = new PlanarOffset(x, y);
        }

        /// <summary>The point turned about the origin by the angle (radians).</summary>
        public PlanarPoint Rotate(double radians)
        {
            PlanarOffset turned = point.Rotate(new PlanarOffset(0, 0), radians);
            return new PlanarPoint(turned.GetX(), turned.GetY());
        }

        public double GetX() => point.GetX();

        public double GetY() => point.GetY();
    }
}
