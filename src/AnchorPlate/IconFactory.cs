using System.Drawing;

namespace AnchorPlate
{
    /// <summary>The anchor plate's ribbon icon from its image (042's IconLoader).</summary>
    internal static class IconFactory
    {
        public static Icon GetIcon(Bitmap image) => c.IconLoader.A(image);
    }
}
