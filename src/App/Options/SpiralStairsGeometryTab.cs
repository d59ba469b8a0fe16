using System;
using App.Controls;
using App.Utilities;
using E;
using L;
using TFlex.Dialogs;
using TFlex.Model;

namespace App.Options
{
    /// <summary>
    /// The spiral stair's main sizes in its editor (the tab DimensionTabs names the group of: height, diameter, steps):
    /// its scheme (013's ModeSelector: the settings' Kind) and tactic (OptionSelector: the step height or the total turn
    /// given, the settings' Shape Low or High), the stair's height (Length), diameter (Width), step count (Divisions),
    /// step height (Height) and total turn (OuterSize), each edit written into the settings, which recalculate what
    /// the tactic derives (shown again); and its placement: the base and
    /// the axis asked for (BaseRequested, AxisRequested) or taken off (BaseCleared, AxisCleared).
    /// </summary>
    internal class SpiralStairsGeometryTab : DialogTabBase
    {
        private NumericInputControl height;
        private NumericInputControl diameter;
        private NumericInputControl steps;
        private NumericInputControl stepHeight;
        private NumericInputControl turn;
        private ModeSelector scheme;
        private OptionSelector tactic;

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
            turn = CreateNumericInputControl(true, OnValueChanged);
            scheme = new ModeSelector();
            scheme.AddValueChanged(OnSchemeChanged);
            tactic = new OptionSelector();
            tactic.AddValueChanged(OnTacticChanged);
            GridControl sizes = CreateColumn(
                CreateLabeledRowWithUnit(DimensionTabs.MainHeightKey, string.Empty, DimensionTabs.MainHeightKey, height, UnitSymbol()),
                CreateLabeledRowWithUnit(DimensionTabs.MainDiameterKey, string.Empty, DimensionTabs.MainDiameterKey, diameter, UnitSymbol()),
                CreateLabeledRow(DimensionTabs.MainStepsParamsKey, string.Empty, DimensionTabs.MainStepsParamsKey, steps),
                CreateLabeledRowWithUnit(DimensionTabs.StepsDimensionsKey, string.Empty, DimensionTabs.StepsDimensionsKey, stepHeight, UnitSymbol()),
                CreateLabeledRowWithUnit(DimensionTabs.SelectedDimensionKey, string.Empty, DimensionTabs.SelectedDimensionKey, turn, AltUnitSymbol()));
            GridControl placement = CreateGrid(2, 2);
            placement.SetControl(0, 0, Button(nameof(BaseRequested), () => BaseRequested));
            placement.SetControl(0, 1, Button(nameof(BaseCleared), () => BaseCleared));
            placement.SetControl(1, 0, Button(nameof(AxisRequested), () => AxisRequested));
            placement.SetControl(1, 1, Button(nameof(AxisCleared), () => AxisCleared));
            return CreateColumn(scheme.GetGrid(), tactic.GetGrid(), sizes, placement);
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
            turn.BindParameter(GetCurrentModel().OuterSize);
            scheme.SetValue((ParameterChangedArgs)(int)GetCurrentModel().Kind);
            tactic.SetValue(GetCurrentModel().Shape == Orientation.High ? SizeChangedArgs.Second : SizeChangedArgs.First);
        }

        /// <summary>The scheme (057's Kind: the index its fragment reader gives Zero, Plus, Double and Triple).</summary>
        private void OnSchemeChanged(object sender, ParameterChangedArgs value)
        {
            if (IsUpdating())
                return;
            GetCurrentModel().Kind = (Offset)(int)value;
            RaiseChanged();
        }

        /// <summary>The tactic: the step height given (057's Shape Low) or the total turn (High), as the settings recalculate.</summary>
        private void OnTacticChanged(object sender, SizeChangedArgs value)
        {
            if (IsUpdating())
                return;
            GetCurrentModel().Shape = value == SizeChangedArgs.Second ? Orientation.High : Orientation.Low;
            GetCurrentModel().RecalculateDimensions();
            RefreshFromModel();
            RaiseChanged();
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
            else if (sender == turn)
                GetCurrentModel().OuterSize = Read(turn);
            GetCurrentModel().RecalculateDimensions();
            // the values the settings derived (the step height or the total turn) are shown again
            RefreshFromModel();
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
