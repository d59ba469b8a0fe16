using AnchorPlate;

namespace Configuration
{
    /// <summary>
    /// What the configuration window hands back when it is closed with OK: the
    /// connection as configured, what changed against the one it was given (ConnectionCalculator.Compare) and whether
    /// the bolt's length was chosen by hand. The anchor-plate command opens the window as its layout settings dialog and
    /// reads the same result under its names (PlateSettingsResult): the changes, the settings (GetSettings: the
    /// connection, its total length the ending's length) and the flag (IsLinked).
    /// </summary>
    public class ConfigurationResult
    {
        private ConnectionModel model;
        private ChangeFlags changes;
        private bool lengthManual;

        public void SetModel(ConnectionModel value) => model = value;

        public ChangeFlags GetChanges() => changes;

        public void SetChanges(ChangeFlags value) => changes = value;

        public void SetLengthManual(bool value) => lengthManual = value;

        public bool IsLinked() => lengthManual;

        public FragmentSet GetSettings()
        {
            var settings = new FragmentSet();
            settings.SetConnection(model);
            if (model != null && model.GetTotalLength() > 0d)
                settings.GetEndings()[0].SetLength(model.GetTotalLength());
            return settings;
        }
    }
}
