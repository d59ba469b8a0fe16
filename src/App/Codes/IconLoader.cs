using System.Drawing;

namespace App.Codes
{
    /// <summary>The fill command's automenu icons as the host registers them: 042's IconLoader (a bitmap as an icon).</summary>
    internal static class IconLoader
    {
        public static Icon Load(Bitmap bitmap) => c.IconLoader.A(bitmap);
    }
}
