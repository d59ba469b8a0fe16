using System.Drawing;

namespace A
{
    /// <summary>
    /// 006's default button image (the image resource stands nowhere in the repo): a blank placeholder.
    /// </summary>
    internal static class DefaultIcons
    {
        public static Bitmap d() => new Bitmap(16, 16);
    }
}
