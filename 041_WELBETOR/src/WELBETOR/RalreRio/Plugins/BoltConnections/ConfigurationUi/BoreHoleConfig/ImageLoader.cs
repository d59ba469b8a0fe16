using System.Windows.Media;

namespace WELBETOR.RalreRio.Plugins.BoltConnections.ConfigurationUi.BoreHoleConfig
{
    /// <summary>
    /// Gives the hole panel's images by key (another version of the window's Configuration.ImageLoader, written for the
    /// build from its callers): the images are not in the repo, each key gives a blank placeholder.
    /// </summary>
    internal static class ImageLoader
    {
        public static ImageSource GetImage(string key) => global::Configuration.ImageLoader.Blank();
    }
}
