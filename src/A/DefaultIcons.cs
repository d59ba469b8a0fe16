using System.Drawing;

namespace A
{
    /// <summary>
    /// 006's default button image: a blank placeholder.
    /// </summary>
    internal static class DefaultIcons
    {
        public static Bitmap d() => new Bitmap(16, 16);
    }
}
