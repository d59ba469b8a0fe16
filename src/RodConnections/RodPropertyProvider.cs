using System.Drawing;

namespace RodConnections
{
    /// <summary>
    /// The pictures of the finishes the rod connections window offers (raw, coated, anodized, polished): hidden
    /// resources, each a blank placeholder image.
    /// </summary>
    public static class RodPropertyProvider
    {
        public static Bitmap c() => Blank();

        public static Bitmap C() => Blank();

        public static Bitmap B() => Blank();

        public static Bitmap b() => Blank();

        private static Bitmap Blank() => new Bitmap(32, 32);
    }
}
