/*
 * Wraps one checkbox, which starts checked, in a one-cell grid and reports its state as a plain
 * bool through CheckedChanged. IsChecked reads the toggle on each call instead of storing a copy.
 */
using System;
using TFlex.Dialogs;

namespace App.BeamSpacing
{
    /// <summary>
    /// Сетка с флажком опции
    /// </summary>
    public class CheckOptionGrid
    {
        public event EventHandler<bool> CheckedChanged;

        /// <summary>
        /// A toggle state with no value reads as false.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                if (Toggle.IsChecked.HasValue)
                    return Toggle.IsChecked.Value;

                return false;
            }
        }

        public ToggleControl Toggle { get; private set; }

        public GridControl Grid { get; private set; }

        public CheckOptionGrid()
        {
            Grid = new GridControl();
            Grid.SetDimensions(1, 1);
            // Grid must exist before this call, because CreateToggle places the toggle into it.
            CreateToggle();
        }

        private void CreateToggle()
        {
            Toggle = new ToggleControl
            {
                Text = UiResources.ResourceText037(),
                CheckState = CheckState.Checked,
                Type = ToggleControlType.CheckBox
            };
            Toggle.CheckedChanged += OnToggleCheckedChanged;
            Grid.SetControl(0, 0, Toggle);
        }

        private void OnToggleCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // The toggle is passed as sender, together with its state already collapsed to a bool.
            CheckedChanged?.Invoke(sender, IsChecked);
        }
    }
}
