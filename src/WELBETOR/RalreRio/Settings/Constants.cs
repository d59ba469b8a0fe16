using System;
using System.IO;

namespace WELBETOR.RalreRio.Settings
{
    /// <summary>
    /// Folders of the plug-in's own data.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The plug-in's data folder under the user's local application data, named after the plug-in's assembly.
        /// </summary>
        public static string PathToDataFolder =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), typeof(Constants).Assembly.GetName().Name);
    }
}
