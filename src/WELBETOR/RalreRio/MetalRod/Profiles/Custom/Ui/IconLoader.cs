using System;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace WELBETOR.RalreRio.MetalRod.Profiles.Custom.Ui
{
    /// <summary>The custom-profile windows' icon from its file; none when the file is absent.</summary>
    internal static class IconLoader
    {
        public static ImageSource Load(string path) => File.Exists(path) ? BitmapFrame.Create(new Uri(path)) : null;
    }
}
