using System.Drawing;

namespace WELBETOR.RalreRio.Materials.Ui
{
    /// <summary>
    /// The favourite marks of the materials tree; each is a blank placeholder.
    /// </summary>
    internal static class ImageResources
    {
        public static Bitmap GetFavoriteActiveImage() => new Bitmap(16, 16);

        public static Bitmap GetFavoriteInactiveImage() => new Bitmap(16, 16);
    }
}
