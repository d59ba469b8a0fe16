namespace Localization
{
    /// <summary>
    /// The railings plug-in's section of the settings file and its key of the registered custom posts (hidden strings in
    /// the product); each accessor returns its own name.
    /// </summary>
    internal static class SettingKeys
    {
        public static string GetPluginName() => nameof(GetPluginName);
        public static string GetPostGuidsKey() => nameof(GetPostGuidsKey);
    }
}
