namespace Geometry
{
    /// <summary>Makes contour builders.</summary>
    public static class ContourBuilderFactory
    {
        /// <summary>
        /// Returns a new builder on every call; none is cached or shared.
        /// </summary>
        public static ContourBuilder Create()
        {
            return new ContourBuilder();
        }
    }
}
