namespace ParameterDialogs.Labels
{
    /// <summary>Hidden names of the bolt commands' settings section (C) and of its favourite-id key (D); each returns its own name.</summary>
    public static class SettingKeys
    {
        public static string C() => nameof(C);

        public static string D() => nameof(D);
    }
}
