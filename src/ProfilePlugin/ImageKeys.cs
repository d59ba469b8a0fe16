using System.Drawing;

namespace ProfilePlugin
{
    /// <summary>The custom-profile button's icons: blank placeholders.</summary>
    internal static class ImageKeys
    {
        public static Bitmap B() => new Bitmap(16, 16);

        public static Bitmap b() => new Bitmap(32, 32);
    }
}
