using System.Drawing;

namespace App.ReportEngine
{
    /// <summary>
    /// Makes the ribbon icons of the documentation plug-in from its bitmaps, as 042's IconLoader does for the
    /// others (007's ToIcon wraps the PNG in an icon file, which the runtime here cannot read).
    /// </summary>
    internal static class BitmapIconConverter
    {
        internal static Icon ToIcon(Bitmap bitmap) => c.IconLoader.A(bitmap);
    }
}
