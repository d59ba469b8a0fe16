using System.Drawing;

namespace RodConnections
{
    /// <summary>
    /// The pictures of the bolted panel's choices (hidden, shown, collapsed; the two orientations): hidden resources,
    /// each a blank placeholder image.
    /// </summary>
    public static class ProfileCatalog
    {
        public static Bitmap HiddenImage() => Blank();

        public static Bitmap VisibleImage() => Blank();

        public static Bitmap CollapsedImage() => Blank();

        public static Bitmap FirstOrientationImage() => Blank();

        public static Bitmap SecondOrientationImage() => Blank();

        private static Bitmap Blank() => new Bitmap(32, 32);
    }
}
