using System.ComponentModel;
using Strings;
using TFlex.Dialogs;

namespace AnchorPlate
{
    /// <summary>
    /// The anchor-plate form's settings tab: the part's settings panel
    /// (SettingsPanel) as the form uses it: its control (GetLayoutGrid), its check box that turns the layout on (GetEnableToggle), the settings it
    /// shows (SetSettings) and holds (GetSettings): the ending's shape is the panel's mode, its length the panel's limit. A change
    /// of the check box is told under LazyText15, any other change under LazyText14 (the names the form listens for).
    /// </summary>
    public class SettingsPanelModel : INotifyPropertyChanged
    {
        private readonly SettingsPanel panel = new SettingsPanel();
        private CheckState lastCheck;

        public SettingsPanelModel(bool withCheck)
        {
            panel.GetEnableToggle().IsVisible = withCheck;
            lastCheck = panel.GetEnableToggle().CheckState;
            panel.PropertyChanged += OnPanelChanged;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public GridControl GetLayoutGrid() => panel.GetLayoutGrid();

        public ToggleControl GetEnableToggle() => panel.GetEnableToggle();

        public void SetSettings(FragmentSet settings)
        {
            PlateEnding ending = settings.GetEndings()[0];
            panel.GetModeSelect().SelectedIndex = (int)ending.GetShapeType();
            panel.GetLimitInput().Value = ending.GetLength();
        }

        public FragmentSet GetSettings()
        {
            var settings = new FragmentSet();
            settings.GetEndings()[0].SetShapeType((SavedValue)panel.GetModeSelect().SelectedIndex);
            settings.GetEndings()[0].SetLength(panel.GetLimitInput().Value);
            return settings;
        }

        private void OnPanelChanged(object sender, PropertyChangedEventArgs e)
        {
            CheckState check = panel.GetEnableToggle().CheckState;
            string name = check != lastCheck ? StringPool.LazyText15() : StringPool.LazyText14();
            lastCheck = check;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
