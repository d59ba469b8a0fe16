using System.Drawing;

namespace m
{
    /// <summary>
    /// 006's automenu button images: each is a blank
    /// placeholder bitmap, as 006's ManipulatorMode reads them.
    /// </summary>
    internal static class ImageAssets
    {
        public static Bitmap aS() => new Bitmap(16, 16);
        public static Bitmap Be() => new Bitmap(16, 16);
        public static Bitmap BE() => new Bitmap(16, 16);
        public static Bitmap BY() => new Bitmap(16, 16);
        public static Bitmap BI() => new Bitmap(16, 16);
        public static Bitmap ai() => new Bitmap(16, 16);
    }
}
