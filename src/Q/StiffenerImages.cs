using System.Drawing;

namespace Q
{
    /// <summary>
    /// The pictures of the stiffener window's choices (sheet shapes, edge treatments): hidden resources,
    /// each a blank placeholder image.
    /// </summary>
    public static class StiffenerImages
    {
        public static Bitmap B() => Blank();

        public static Bitmap b() => Blank();

        public static Bitmap C() => Blank();

        public static Bitmap c() => Blank();

        public static Bitmap D() => Blank();

        public static Bitmap d() => Blank();

        private static Bitmap Blank() => new Bitmap(32, 32);
    }
}
