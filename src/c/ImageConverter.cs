using System.Drawing;

namespace c
{
    /// <summary>A bitmap as an icon (013's button and automenu images): 042's IconLoader.</summary>
    internal static class ImageConverter
    {
        public static Icon A(Bitmap bitmap) => IconLoader.A(bitmap);
    }
}
