using System;
using App.Controls;
using E;
using TFlex.Dialogs;
using TFlex.Model;

namespace App.Options
{
    /// <summary>
    /// The spiral stair's main sizes in its editor (the tab DimensionTabs names the group of: height, diameter, steps):
    /// the stair's height (Length), diameter (Width), step count (Divisions) and step height (Height), each edit
    /// written into the settings, which recalculate the step angle and total turn; and its placement: the base and
    /// the axis asked for (BaseRequested, AxisRequested) or taken off (BaseCleared, AxisCleared).
    /// Written for the build from the editor's and the command's calls.
    /// </summary>
    internal class SpiralStairsGeometryTab : DialogTabBase
    {
        private NumericInputControl height;
        private NumericInputControl diameter;
        private NumericInputControl steps;
        private NumericInputControl stepHeight;

        public event EventHandler BaseRequested;
        public event EventHandler AxisRequested;
        public event EventHandler BaseCleared;
        public event EventHandler AxisCleared;

        public SpiralStairsGeometryTab() : base(DimensionTabs.MainHeightKey)
        {
            BuildControl();
        }

        protected override GridControl CreateContent()
        {
            height = CreateNumericInputControl(true, OnValueChanged);
            diameter = CreateNumericInputControl(true, OnValueChanged);
            steps = CreateNumericInputControl(true, OnValueChanged);
            stepHeight = CreateNumericInputControl(true, OnValueChanged);
            GridControl sizes = CreateColumn(
                CreateLabeledRowWithUnit(DimensionTabs.MainHeightKey, string.Empty, DimensionTabs.MainHeightKey, height, UnitSymbol()),
                CreateLabeledRowWithUnit(DimensionTabs.MainDiameterKey, string.Empty, DimensionTabs.MainDiameterKey, diameter, UnitSymbol()),
                CreateLabeledRow(DimensionTabs.MainStepsParamsKey, string.Empty, DimensionTabs.MainStepsParamsKey, steps),
                CreateLabeledRowWithUnit(DimensionTabs.StepsDimensionsKey, string.Empty, DimensionTabs.StepsDimensionsKey, stepHeight, UnitSymbol()));
            GridControl placement = CreateGrid(2, 2);
            placement.SetControl(0, 0, Button(nameof(BaseRequested), () => BaseRequested));
            placement.SetControl(0, 1, Button(nameof(BaseCleared), () => BaseCleared));
            placement.SetControl(1, 0, Button(nameof(AxisRequested), () => AxisRequested));
            placement.SetControl(1, 1, Button(nameof(AxisCleared), () => AxisCleared));
            return CreateColumn(sizes, placement);
        }

        private ButtonControl Button(string name, Func<EventHandler> handler)
        {
            var button = new ButtonControl(name, name);
            button.Clicked += (sender, args) => handler()?.Invoke(this, EventArgs.Empty);
            return button;
        }

        protected override void RefreshControls()
        {
            height.BindParameter(GetCurrentModel().Length);
            diameter.BindParameter(GetCurrentModel().Width);
            steps.BindParameter(GetCurrentModel().Divisions);
            stepHeight.BindParameter(GetCurrentModel().Height);
        }

        private void OnValueChanged(object sender, ValueChangedEventArgs args)
        {
            if (IsUpdating())
                return;
            if (sender == height)
                GetCurrentModel().Length = Read(height);
            else if (sender == diameter)
                GetCurrentModel().Width = Read(diameter);
            else if (sender == steps)
                GetCurrentModel().Divisions = Read(steps);
            else if (sender == stepHeight)
                GetCurrentModel().Height = Read(stepHeight);
            GetCurrentModel().RecalculateDimensions();
            RaiseChanged();
        }

        private static Parameter Read(NumericInputControl control)
        {
            var parameter = new Parameter(0d);
            parameter.ReadFromControl(control);
            return parameter;
        }
    }
}
