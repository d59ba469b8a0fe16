using System.Drawing;

namespace FaceDecoration
{
    /// <summary>Images of 039's buttons and mode selectors: each a blank placeholder.</summary>
    internal static class IconIds
    {
        public static Bitmap Decoration() => new Bitmap(16, 16);

        public static Bitmap PointPair() => new Bitmap(16, 16);

        public static Bitmap PointPairDirection() => new Bitmap(16, 16);

        public static Bitmap Mode() => new Bitmap(16, 16);

        public static Bitmap BC() => new Bitmap(16, 16);

        public static Bitmap BV() => new Bitmap(16, 16);
    }
}
