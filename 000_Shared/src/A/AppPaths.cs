using System;
using System.IO;

namespace A
{
    /// <summary>
    /// Folders of the plug-in's data. Only the members the code calls.
    /// </summary>
    public static class AppPaths
    {
        /// <summary>
        /// The user's data folder of the plug-in (favourites keep one subfolder per store name here).
        /// </summary>
        public static readonly string I = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), nameof(AppPaths));
    }
}
