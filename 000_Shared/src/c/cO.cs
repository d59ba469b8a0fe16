using System.Drawing;

namespace c
{
    /// <summary>An icon made from an image, under this name: 042's IconLoader.</summary>
    public static class cO
    {
        public static Icon A(Bitmap bitmap) => IconLoader.A(bitmap);
    }
}
