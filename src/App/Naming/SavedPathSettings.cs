namespace App.Naming
{
    /// <summary>
    /// Serialized to and from JSON by SettingsStore.
    /// </summary>
    public class SavedPathSettings
    {
        public string SavedPath { get; set; }
    
        /// <summary>The library's root folder: the path saved.</summary>
        [Newtonsoft.Json.JsonIgnore]
        public string RootPath { get => SavedPath; set => SavedPath = value; }
}
}
