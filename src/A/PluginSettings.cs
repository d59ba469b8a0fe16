using System;
using System.IO;

namespace A
{
    /// <summary>
    /// Paths of the plug-in's installation.
    /// </summary>
    public static class PluginSettings
    {
        /// <summary>
        /// The model library shipped with the plug-in: the folder of the plug-in's assembly (its code base, as the
        /// plug-in finds its folder elsewhere).
        /// </summary>
        public static string LibraryPath => Path.GetDirectoryName(new Uri(typeof(PluginSettings).Assembly.CodeBase).LocalPath);
    }
}
