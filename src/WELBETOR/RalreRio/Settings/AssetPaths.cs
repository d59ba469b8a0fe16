using System.IO;

namespace WELBETOR.RalreRio.Settings
{
    /// <summary>
    /// The custom-profile windows' icon file beside the plug-in (named after its
    /// accessor; the file is absent, so the windows show none).
    /// </summary>
    public static class AssetPaths
    {
        public static string GetProfileIconPath() => Path.Combine(Path.GetDirectoryName(global::A.AppPaths.d), nameof(GetProfileIconPath));
    }
}
