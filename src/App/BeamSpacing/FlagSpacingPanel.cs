/*
 * Adds a checkbox to the spacing panel's main frame and keeps it in step with a boolean on the
 * shared SpacingModel. FlagSpacingPanel's box writes IsFirstAndLastWithGap. OptionSpacingPanel
 * builds on it: its constructor runs the flag setup first and then appends a second box for
 * IsOptionEnabled. Refresh pushes the model values into the boxes. The checked-changed handlers
 * write back to the model and call NotifyDistributionConfigChanged.
 */
using E;
using TFlex.Dialogs;

namespace App.BeamSpacing
{
    public class FlagSpacingPanel : SpacingPanelBase
    {
        /// <summary>
        /// Hides the base DistanceType property, so code holding a SpacingPanelBase reference still
        /// reads the distance type, not this toggle.
        /// </summary>
        public new ToggleControl SelectedType { get; private set; }

        public FlagSpacingPanel(SpacingModel config) : base(config)
        {
            // The base constructor has already built mainFrame, so the toggle can be created here
            // and appended to it.
            ValueSection();

            mainFrame.Children.Add(SelectedType);
        }

        protected new void ValueSection()
        {
            SelectedType = new ToggleControl { Text = UiResources.ResourceText117(), CheckState = CheckState.Checked, Type = ToggleControlType.CheckBox };
            SelectedType.CheckedChanged += OnIsFirstAndLastWithGapCheckedChanged;
        }

        public override void Refresh()
        {
            base.Refresh();

            SelectedType.IsChecked = Model.IsFirstAndLastWithGap;
        }

        private void OnIsFirstAndLastWithGapCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (!(sender is ToggleControl toggleControl)) return;

            // A null (indeterminate) state counts as unchecked.
            var isChecked = toggleControl.IsChecked.HasValue && toggleControl.IsChecked.Value;
            Model.IsFirstAndLastWithGap = isChecked;
            Model.NotifyDistributionConfigChanged();
        }
    }

    /// <summary>
    /// The base constructor runs first, so this panel shows both the flag box and its own option
    /// box, in that order.
    /// </summary>
    public class OptionSpacingPanel : FlagSpacingPanel
    {
        public OptionSpacingPanel(SpacingModel config) : base(config)
        {
            ValueSection();

            mainFrame.Children.Add(SelectedType);
        }

        public new ToggleControl SelectedType { get; private set; }

        protected new void ValueSection()
        {
            SelectedType = new ToggleControl { Text = UiResources.ResourceText056(), CheckState = CheckState.Checked, Type = ToggleControlType.CheckBox };
            SelectedType.CheckedChanged += OnOptionCheckedChanged;
        }

        public override void Refresh()
        {
            // base.Refresh also syncs the flag box through FlagSpacingPanel's own SelectedType, so
            // both boxes are refreshed.
            base.Refresh();

            SelectedType.IsChecked = Model.IsOptionEnabled;
        }

        private void OnOptionCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (!(sender is ToggleControl toggleControl)) return;

            var isChecked = toggleControl.IsChecked.HasValue && toggleControl.IsChecked.Value;
            Model.IsOptionEnabled = isChecked;
            Model.NotifyDistributionConfigChanged();
        }
    }
}
