using System.Configuration;

namespace MetalImport
{
    internal static class SettingsStore
    {
        /// <summary>
        /// The value of a setting of the application's configuration, or null when it is not set.
        /// </summary>
        public static string Read(string key) => ConfigurationManager.AppSettings[key];
    }
}
