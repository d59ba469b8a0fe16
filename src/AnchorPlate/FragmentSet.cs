namespace AnchorPlate
{
    /// <summary>
    /// The settings of the anchor plates' layout (the settings tab, SettingsPanelModel): the endings of the connection,
    /// one here, and the bolt connection the settings dialog configured (041's ConnectionModel).
    /// </summary>
    public class FragmentSet
    {
        private readonly PlateEnding[] endings = { new PlateEnding() };

        public PlateEnding[] GetEndings() => endings;

        private Configuration.ConnectionModel connection;

        public Configuration.ConnectionModel GetConnection() => connection;

        public void SetConnection(Configuration.ConnectionModel value) => connection = value;
    }
}
