namespace AnchorPlate
{
    /// <summary>
    /// What the layout settings dialog hands back: what changed (for the command's rebuild), the settings chosen and
    /// whether the plates' layouts are linked. Written for the build from its callers.
    /// </summary>
    public class PlateSettingsResult
    {
        private readonly ChangeFlags changes;
        private readonly FragmentSet settings;
        private readonly bool linked;

        public PlateSettingsResult(ChangeFlags changes, FragmentSet settings, bool linked)
        {
            this.changes = changes;
            this.settings = settings;
            this.linked = linked;
        }

        public ChangeFlags GetChanges() => changes;

        public FragmentSet GetSettings() => settings;

        public bool IsLinked() => linked;
    }
}
