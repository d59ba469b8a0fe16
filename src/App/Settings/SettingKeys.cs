namespace App.Settings
{
    /// <summary>The grating plug-in's settings section (C) and the key of its saved preset id (E): hidden strings; each returns its own name.</summary>
    internal static class SettingKeys
    {
        public static string C() => nameof(C);

        public static string E() => nameof(E);
    }
}
