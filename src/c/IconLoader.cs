using System.Drawing;

namespace c
{
    /// <summary>
    /// Makes icons from the plug-in's bitmaps.
    /// </summary>
    public static class IconLoader
    {
        /// <summary>
        /// No bitmap gives no icon.
        /// </summary>
        public static Icon A(Bitmap bitmap) => bitmap == null ? null : Icon.FromHandle(bitmap.GetHicon());

        /// <summary>The same, under the name 039's ribbon handler uses.</summary>
        public static Icon GetIcon(Bitmap bitmap) => A(bitmap);
    }
}
