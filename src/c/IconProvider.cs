using System.Drawing;
using System.Windows.Media;
using ImageConversion;

namespace c
{
    /// <summary>
    /// Another name of the icon-to-image conversion; 007's ImageSourceExtensions does the work.
    /// </summary>
    public static class IconProvider
    {
        public static ImageSource A(Icon icon) => icon.ToImageSource();

        public static ImageSource A(Bitmap bitmap) => bitmap.ToImageSource();

        /// <summary>The image of a bitmap (039's name).</summary>
        public static ImageSource GetPath(Bitmap bitmap) => A(bitmap);

        /// <summary>The same, under the name 006's windows use.</summary>
        public static ImageSource GetIcon(Bitmap bitmap) => A(bitmap);
    }
}
