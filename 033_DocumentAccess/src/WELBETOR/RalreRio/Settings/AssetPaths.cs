using System.IO;

namespace WELBETOR.RalreRio.Settings
{
    /// <summary>
    /// The custom-profile windows' icon file beside the plug-in (written for the build from its callers; the icon's
    /// name is not in the repo, so the file is named after its accessor and is absent: the windows show none).
    /// </summary>
    public static class AssetPaths
    {
        public static string GetProfileIconPath() => Path.Combine(Path.GetDirectoryName(global::A.AppPaths.d), nameof(GetProfileIconPath));
    }
}
