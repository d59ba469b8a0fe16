/*
 * Shows a unit-system choice: a label above a vertical, centered radio panel offering Metric and
 * Imperial, laid out in a two-row, one-column grid exposed through the public grid field.
 * Selections made in the panel are re-raised through Changed with the original sender, while
 * SelectValue pushes a value the other way.
 */
using m;
using System;
using System.Collections.Generic;
using RodConnections;
using TFlex.Dialogs;
using Orientation = System.Windows.Controls.Orientation;

namespace ParameterDialogs
{
    public class OrientationPage
    {
        private readonly RadioPanel<UnitSystem> _unitSystemRadioGroup;

        private readonly StaticTextControl Label;

        public GridControl grid;

        public OrientationPage()
        {
            // Both choices have an empty hint string.
            var allSystems = new List<ChoiceItem>
            {
                new ChoiceItem(UnitSystem.Metric, UiStrings.StringResource42, string.Empty),
                new ChoiceItem(UnitSystem.Imperial, UiStrings.StringResource26, string.Empty)
            };

            Label = new StaticTextControl {Text = UiStrings.StringResource14};

            _unitSystemRadioGroup = new RadioPanel<UnitSystem>(allSystems, Orientation.Vertical, HorizontalAlignment.Center);
            _unitSystemRadioGroup.Changed += OnRadioValueChanged;
            
            grid = new GridControl
            {
                RowCount = 2,
                ColumnCount = 1
            };
            
            grid.SetControl(0, 0, Label);
            grid.SetControl(1, 0, _unitSystemRadioGroup.Grid);
        }
        
        public void SelectValue(UnitSystem system)
        {
            // The bool result of HasValue is discarded, so a system with no matching option leaves
            // the selection unchanged and gives no signal.
            _unitSystemRadioGroup.HasValue(system);
        }
        
        private void OnRadioValueChanged(object sender, UnitSystem newSystem) => Changed?.Invoke(sender, newSystem);
        
        public event EventHandler<UnitSystem> Changed;
    }
}
