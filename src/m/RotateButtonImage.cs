using System.Drawing;

namespace m
{
    /// <summary>
    /// 006's image of the rotate button: a blank placeholder bitmap.
    /// </summary>
    internal static class RotateButtonImage
    {
        public static Bitmap bi() => new Bitmap(16, 16);
    }
}
