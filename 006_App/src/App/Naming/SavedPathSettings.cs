namespace App.Naming
{
    /// <summary>
    /// Serialized to and from JSON by SettingsStore.
    /// </summary>
    public class SavedPathSettings
    {
        public string SavedPath { get; set; }
    }
}
