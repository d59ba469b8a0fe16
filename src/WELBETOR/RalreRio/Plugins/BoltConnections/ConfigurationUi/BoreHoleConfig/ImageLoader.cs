using System.Windows.Media;

namespace WELBETOR.RalreRio.Plugins.BoltConnections.ConfigurationUi.BoreHoleConfig
{
    /// <summary>
    /// Gives the hole panel's images by key (as the window's Configuration.ImageLoader):
    /// each key gives a blank placeholder.
    /// </summary>
    internal static class ImageLoader
    {
        public static ImageSource GetImage(string key) => global::Configuration.ImageLoader.Blank();
    }
}
