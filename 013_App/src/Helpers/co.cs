using System.Drawing;
using System.Windows.Media;

namespace c
{
    /// <summary>An image as a WPF image source (013's angle row's button): 000_Shared's IconProvider.</summary>
    internal static class co
    {
        public static ImageSource A(Bitmap bitmap) => IconProvider.A(bitmap);
    }
}
