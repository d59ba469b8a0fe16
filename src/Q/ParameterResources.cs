using System.Drawing;

namespace Q
{
    /// <summary>
    /// The pictures of the rod-connection panels' choices (the kind of element, the group of a connection, the side):
    /// hidden resources, each a blank placeholder image.
    /// </summary>
    public static class ParameterResources
    {
        public static Bitmap E() => Blank();

        public static Bitmap d() => Blank();

        public static Bitmap C() => Blank();

        public static Bitmap c() => Blank();

        public static Bitmap D() => Blank();

        public static Bitmap FirstImage => Blank();

        public static Bitmap PrimaryImage => FirstImage;

        public static Bitmap SecondaryImage => SecondImage;

        public static Bitmap SecondImage => Blank();

        private static Bitmap Blank() => new Bitmap(32, 32);
    }
}
