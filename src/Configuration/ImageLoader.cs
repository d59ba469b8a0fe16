using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Configuration
{
    /// <summary>
    /// Gives the configuration window's images by key:
    /// each key gives a blank placeholder.
    /// </summary>
    internal static class ImageLoader
    {
        public static ImageSource Load(string key) => Blank();

        public static ImageSource GetImageSource(string key) => Blank();

        internal static ImageSource Blank()
        {
            BitmapSource blank = BitmapSource.Create(1, 1, 96, 96, PixelFormats.Bgra32, null, new byte[4], 4);
            blank.Freeze();
            return blank;
        }
    }
}
