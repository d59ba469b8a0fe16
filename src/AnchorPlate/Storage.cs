namespace AnchorPlate
{
    /// <summary>The anchor plates' section of the plug-ins' saved state and its key of the large holes' settings; hidden strings, each its own name.</summary>
    internal static class Storage
    {
        public static string StorageName() => nameof(StorageName);

        public static string AnchorPlatesHoleLargeSettingsForImport() => nameof(AnchorPlatesHoleLargeSettingsForImport);
    }
}
