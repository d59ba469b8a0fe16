namespace Geometry
{
    /// <summary>Makes contour builders.</summary>
    public static class Bt
    {
        public static ContourBuilder A()
        {
            return new ContourBuilder();
        }
    }
}
