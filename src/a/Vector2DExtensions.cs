namespace a
{
    /// <summary>
    /// The length of 032's plane vector under the name ProfileDocumentConverter calls it by (A =
    /// Length).
    /// </summary>
    internal static class Vector2DExtensions
    {
        public static double A(this Geometry2.Vector2D vector) => vector.Length();
    }
}
