/*
 * Offers a Start/Stop run-mode choice as a radio group with hint text on each option, filling a
 * single-cell grid exposed as Grid. Selections from the group are re-raised through Changed as a
 * typed RunMode, and SelectValue selects an option from code.
 */
using m;
using N;
using System;
using System.Collections.Generic;
using ParameterDialogs;
using TFlex.Dialogs;

namespace RodConnections
{
    public class LayoutControl
    {
        private readonly SelectionGroup<RunMode> _runModeRadioGroup;

        public LayoutControl()
        {
            var allModes = new List<ChoiceItem>
            {
                new ChoiceItem(RunMode.Start, ItemValues.GetStartText(), UiStrings.StringResource49),
                new ChoiceItem(RunMode.Stop, ItemValues.GetStopText(), UiStrings.StringResource48)
            };

            _runModeRadioGroup = new SelectionGroup<RunMode>(false, null, null);
            _runModeRadioGroup.InitializeRadioGroup(allModes);
            _runModeRadioGroup.AddHandler(OnRadioValueChanged);
            
            Grid = new GridControl
            {
                RowCount = 1,
                ColumnCount = 1
            };

            Grid.SetControl(0, 0, _runModeRadioGroup.RootControl);
        }
        
        public void SelectValue(RunMode mode)
        {
            _runModeRadioGroup.SetRadio(mode);
        }
        
        /// <summary>
        /// Unboxes the group's object payload to RunMode, so anything that does not unbox to
        /// RunMode throws InvalidCastException.
        /// </summary>
        private void OnRadioValueChanged(object sender, object newMode) => Changed?.Invoke(sender, (RunMode)newMode);
        
        public GridControl Grid { get; private set; }
        
        public event EventHandler<RunMode> Changed;
    }
}
