using System.Drawing;
using App.Config;

namespace AnchorPlate
{
    /// <summary>An icon at the size a ribbon slot takes (056's VectorMath).</summary>
    internal static class IconConverter
    {
        public static Icon ToImage(Icon icon, IconSize size) => VectorMath.ResizeIcon(icon, size);
    }
}
