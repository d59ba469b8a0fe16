using System;
using System.Linq;
using BeamDistribution;
using TFlex.Dialogs;

namespace m
{
    /// <summary>
    /// The panel of the beam placed at each point: its profile, chosen from the
    /// program's profile catalogue, and its fix point; a button asks to take the beam from one in the model. A profile
    /// chosen by the user is reported through ProfileSelected; SetValue shows a beam without a report.
    /// </summary>
    internal class DistanceEditor
    {
        private readonly Profiles.IRecordRepository catalogue;
        private readonly SelectControl profileSelect = new SelectControl();
        private readonly ToggleControl pickButton = new ToggleControl { Type = ToggleControlType.Button, Text = Prompts.iH() };
        private readonly FrameControl frame = new FrameControl();
        private bool isSetting;

        public DistanceEditor(Bootstrap.IResolver resolver, PointValue value)
        {
            catalogue = resolver.Resolve<Profiles.IRecordRepository>();
            Value = value ?? new PointValue();
            foreach (Status.SteelSection profile in catalogue.Find())
                profileSelect.Items.Add(new SelectControlItem { Text = profile.Description?.Name, Tag = profile });
            profileSelect.SelectedItemChanged += OnProfileChanged;
            pickButton.CheckedChanged += (sender, e) => EditRequested?.Invoke(this, EventArgs.Empty);
            frame.Children.Add(profileSelect);
            frame.Children.Add(pickButton);
            ShowValue();
        }

        public event EventHandler<DataRefreshArgs> ProfileSelected;

        public event EventHandler EditRequested;

        /// <summary>The beam shown.</summary>
        public PointValue Value { get; private set; }

        public BaseControl GetControl() => frame;

        /// <summary>Shows the beam, placed at the fix point.</summary>
        public void SetValue(PointValue value, FixPointMode fixPoint)
        {
            if (value == null)
                return;
            Value = value;
            Value.FixPoint = fixPoint;
            ShowValue();
        }

        private void ShowValue()
        {
            isSetting = true;
            try
            {
                profileSelect.SelectedItem = profileSelect.Items.FirstOrDefault(item => ((Status.SteelSection)item.Tag).Guid == Value.Guid);
            }
            finally
            {
                isSetting = false;
            }
        }

        private void OnProfileChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (isSetting || profileSelect.SelectedItem == null)
                return;
            var value = new PointValue { FixPoint = Value.FixPoint };
            value.SetProfile((Status.SteelSection)profileSelect.SelectedItem.Tag);
            value.SetMaterial(Value.Material);
            Value = value;
            ProfileSelected?.Invoke(this, new DataRefreshArgs());
        }
    }
}
