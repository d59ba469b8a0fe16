using System;
using System.IO;
using TFlex.Model.Model3D;

namespace App.Settings
{
    /// <summary>
    /// The grating plug-in's fragments: BME the id of the grating preset saved in
    /// the settings (read at session start); IsGrating(fragment) whether a fragment is a grating: one of the grating files the
    /// plug-in saves into its gratings folder.
    /// </summary>
    internal static class FragmentHelper
    {
        public static string BME;

        public static bool IsGrating(Fragment3D fragment)
        {
            if (string.IsNullOrEmpty(fragment?.FilePath))
                return false;
            string folder = Path.GetFullPath(FolderPaths.GetFolder(PathKeys.f())).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(fragment.FilePath).StartsWith(folder, StringComparison.OrdinalIgnoreCase);
        }
    }
}
