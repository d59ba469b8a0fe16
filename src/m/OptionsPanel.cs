using System;
using System.Linq;
using BeamDistribution;
using I;
using TFlex.Dialogs;
using WELBETOR.RalreRio.Plugins.Beams.Abstractions.Ui.Controls.DistributionSpacingControl;

namespace m
{
    /// <summary>
    /// The panel of how the beams are spread along the line: the distance
    /// method and the settings of each (largest step; step, offset and free distances at the ends; count and start),
    /// how distances are measured, whether they are projected and whether the ends of the line take beams. The user's
    /// edits go into the distance settings and are reported through their DistanceChanged; Refresh shows the settings
    /// without a report.
    /// </summary>
    internal class OptionsPanel
    {
        private readonly LinearDistributeOption option;
        private readonly SelectControl methodSelect = new SelectControl();
        private readonly SelectControl distanceTypeSelect = new SelectControl();
        private readonly NumericInputControl maxStepInput = new NumericInputControl { Label = LocalizedStrings.DistanceElementName() };
        private readonly NumericInputControl stepInput = new NumericInputControl { Label = LocalizedStrings.DistanceParameterName() };
        private readonly NumericInputControl offsetInput = new NumericInputControl();
        private readonly NumericInputControl minDistanceInput = new NumericInputControl();
        private readonly NumericInputControl maxDistanceInput = new NumericInputControl();
        private readonly NumericInputControl countInput = new NumericInputControl { Label = LocalizedStrings.ElementsCountParameterName() };
        private readonly NumericInputControl startInput = new NumericInputControl();
        private readonly ToggleControl projectToggle = new ToggleControl { Type = ToggleControlType.CheckBox, Text = LocalizedStrings.UseCrystalLatticeElementName() };
        private readonly ToggleControl endsToggle = new ToggleControl { Type = ToggleControlType.CheckBox, Text = LocalizedStrings.ArrangeByElementsElementName() };
        private readonly FrameControl frame = new FrameControl();
        /// <summary>
        /// This flag is true while Refresh writes values into the controls, so Edit ignores the
        /// change events those writes cause.
        /// </summary>
        private bool isRefreshing;

        public OptionsPanel(LinearDistributeOption option)
        {
            this.option = option;
            // Every enum value becomes an item whose text is its name and whose Tag holds the
            // value; Refresh and SetDistanceKind find items by that Tag.
            foreach (DistanceSettings.DistanceMethod method in Enum.GetValues(typeof(DistanceSettings.DistanceMethod)))
                methodSelect.Items.Add(new SelectControlItem { Text = method.ToString(), Tag = method });
            foreach (DistanceType type in Enum.GetValues(typeof(DistanceType)))
                distanceTypeSelect.Items.Add(new SelectControlItem { Text = type.ToString(), Tag = type });
            // Refresh runs before any handler is attached, so filling in the initial values
            // neither changes the option nor reports a change.
            Refresh();
            methodSelect.SelectedItemChanged += (sender, e) => Edit(() => option.Type = (DistanceSettings.DistanceMethod)methodSelect.SelectedItem.Tag);
            distanceTypeSelect.SelectedItemChanged += (sender, e) => Edit(() => option.BeamDistributeDistanceOption = (DistanceType)distanceTypeSelect.SelectedItem.Tag);
            maxStepInput.ValueChanged += (sender, e) => Edit(() => option.VariableDistributeDistance.SetBasePoint(maxStepInput.Value));
            stepInput.ValueChanged += (sender, e) => Edit(() => option.FixedDistributeDistance.SetLength(stepInput.Value));
            offsetInput.ValueChanged += (sender, e) => Edit(() => option.FixedDistributeDistance.SetOffset(offsetInput.Value));
            minDistanceInput.ValueChanged += (sender, e) => Edit(() => option.FixedDistributeDistance.SetMinDistance(minDistanceInput.Value));
            maxDistanceInput.ValueChanged += (sender, e) => Edit(() => option.FixedDistributeDistance.SetMaxDistance(maxDistanceInput.Value));
            // The cast drops the fraction of the entered count, so 3.7 becomes 3.
            countInput.ValueChanged += (sender, e) => Edit(() => option.BeamCountDistributeDistance.SetCount((int)countInput.Value));
            startInput.ValueChanged += (sender, e) => Edit(() => option.BeamCountDistributeDistance.SetStartIndex(startInput.Value));
            // An IsChecked of null counts as unchecked.
            projectToggle.CheckedChanged += (sender, e) => Edit(() => option.ProjectDistances = projectToggle.IsChecked == true);
            endsToggle.CheckedChanged += (sender, e) => Edit(() => option.DistributeToEnds = endsToggle.IsChecked == true);
            // The controls are added to the frame in this order.
            foreach (BaseControl control in new BaseControl[] { methodSelect, distanceTypeSelect, maxStepInput, stepInput, offsetInput, minDistanceInput, maxDistanceInput, countInput, startInput, projectToggle, endsToggle })
                frame.Children.Add(control);
        }

        public BaseControl GetControl() => frame;

        /// <summary>The toggle of whether the ends of the line take beams.</summary>
        public ToggleControl GetEndsToggle() => endsToggle;

        /// <summary>Shows how distances are measured.</summary>
        public void SetDistanceKind(DistanceType kind)
        {
            // This call is not guarded like Refresh. If the select reports the new selection, the
            // option is updated and a change is reported. With no matching item, nothing is
            // selected.
            distanceTypeSelect.SelectedItem = distanceTypeSelect.Items.FirstOrDefault(item => (DistanceType)item.Tag == kind);
        }

        /// <summary>Shows the distance settings.</summary>
        public void Refresh()
        {
            // The finally block clears the flag even if a getter throws; otherwise every later
            // user edit would be ignored.
            isRefreshing = true;
            try
            {
                methodSelect.SelectedItem = methodSelect.Items.FirstOrDefault(item => (DistanceSettings.DistanceMethod)item.Tag == option.Type);
                distanceTypeSelect.SelectedItem = distanceTypeSelect.Items.FirstOrDefault(item => (DistanceType)item.Tag == option.BeamDistributeDistanceOption);
                maxStepInput.Value = option.VariableDistributeDistance.GetBasePoint();
                stepInput.Value = option.FixedDistributeDistance.GetLength();
                offsetInput.Value = option.FixedDistributeDistance.GetOffset();
                minDistanceInput.Value = option.FixedDistributeDistance.GetMinDistance();
                maxDistanceInput.Value = option.FixedDistributeDistance.GetMaxDistance();
                countInput.Value = option.BeamCountDistributeDistance.GetCount();
                startInput.Value = option.BeamCountDistributeDistance.GetStartIndex();
                projectToggle.IsChecked = option.ProjectDistances;
                endsToggle.IsChecked = option.DistributeToEnds;
            }
            finally
            {
                isRefreshing = false;
            }
        }

        private void Edit(Action change)
        {
            if (isRefreshing)
                return;
            // The option is changed before the report, so listeners of DistanceChanged read the
            // new value. Each user edit gives exactly one report.
            change();
            option.NotifyDistanceChanged();
        }
    }
}
