namespace AnchorPlate
{
    /// <summary>
    /// The settings of the anchor plates' layout (the settings tab, SettingsPanelModel): the endings of the connection,
    /// one here. Written for the build from its callers.
    /// </summary>
    public class FragmentSet
    {
        private readonly PlateEnding[] endings = { new PlateEnding() };

        public PlateEnding[] GetEndings() => endings;
    }
}
