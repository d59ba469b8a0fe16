namespace e
{
    /// <summary>
    /// The plug-in's settings file as 044 reaches it: GetHost() is the host, a() its store, GetValue(section, key) reads a value
    /// and SetValue(section, key, value) writes one. It is 042's SettingsStore, which the start installs (SettingsSaveTask)
    /// and saves on exit; before it is installed, reads give an empty text and writes are dropped.
    /// </summary>
    public sealed class AppSettingsHost
    {
        private static readonly AppSettingsHost Host = new AppSettingsHost();

        public static AppSettingsHost GetHost() => Host;

        public AppSettingsHost a() => this;

        public string GetValue(string section, string key) => Store?.GetValue(section, key) ?? string.Empty;

        public void SetValue(string section, string key, string value) => Store?.SetValue(section, key, value);

        private static App.Commands.SettingsStore Store => App.Commands.ServiceRegistry.GetPickService() as App.Commands.SettingsStore;
    }
}
