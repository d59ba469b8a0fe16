using System.IO;

namespace E
{
    /// <summary>
    /// 006's reader of the plug-in's sectioned settings (section, entry: text); DocumentHelper reads its
    /// copy-to-subfolder flags through A().a().a(section, entry).
    /// The settings lie in a file in the user's data folder (AppPaths.b), named after this class; it is
    /// read once, when first asked for.
    /// </summary>
    internal class SettingsProvider
    {
        private static SettingsProvider instance;

        private IniSettings settings;

        /// <summary>The settings file.</summary>
        public static string FilePath = Path.Combine(global::A.AppPaths.b, nameof(SettingsProvider));

        /// <summary>The one provider of the process.</summary>
        public static SettingsProvider A()
        {
            return instance ?? (instance = new SettingsProvider());
        }

        /// <summary>The settings read from the file (none when there is no file).</summary>
        public IniSettings a()
        {
            return settings ?? (settings = IniSettings.Load(FilePath));
        }

        /// <summary>The same settings, under the names other 006 files read them by (GetSection, UserSettings).</summary>
        public IniSettings GetSection() => a();

        public IniSettings UserSettings => a();
    
        /// <summary>The settings file (its sections).</summary>
        public IniSettings GetStorage() => a();
}
}
