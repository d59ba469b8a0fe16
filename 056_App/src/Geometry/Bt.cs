namespace Geometry
{
    /// <summary>Makes contour builders (056's obfuscated factory, written from its callers).</summary>
    public static class Bt
    {
        public static ContourBuilder A()
        {
            return new ContourBuilder();
        }
    }
}
