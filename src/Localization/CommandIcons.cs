using System.Drawing;

namespace Localization
{
    /// <summary>
    /// 006's automenu icons: blank placeholder icons.
    /// </summary>
    internal static class CommandIcons
    {
        public static Icon y() => Icon.FromHandle(new Bitmap(16, 16).GetHicon());
        public static Icon BI() => Icon.FromHandle(new Bitmap(16, 16).GetHicon());
        public static Icon Bh() => Icon.FromHandle(new Bitmap(16, 16).GetHicon());
    }
}
