using System.IO;

namespace UpdateCenter.Ui
{
    /// <summary>
    /// Where the update settings are kept: a folder in the user's data folder (000's AppPaths), the file in it,
    /// each named after its own field.
    /// </summary>
    internal static class Locations
    {
        public static string UpdateSettingsBinDirectoryPath = Path.Combine(A.AppPaths.b, nameof(UpdateSettingsBinDirectoryPath));

        public static string UpdateSettingsFilePath = Path.Combine(UpdateSettingsBinDirectoryPath, nameof(UpdateSettingsFilePath));
    }
}
