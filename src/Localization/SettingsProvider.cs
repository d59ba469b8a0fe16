namespace Localization
{
    /// <summary>
    /// 006's sectioned settings as other 006 files name them (Localization.SettingsProvider.Default /
    /// GetInstance()): the one provider E.SettingsProvider.A().
    /// </summary>
    internal static class SettingsProvider
    {
        public static E.SettingsProvider Default => E.SettingsProvider.A();

        public static E.SettingsProvider GetInstance() => E.SettingsProvider.A();
    }
}
