using System;
using TFlex.Dialogs;
using TFlex.Model;

namespace BeamDistribution
{
    /// <summary>
    /// A captioned numeric input of a parameter: GetControl() is its control, AddValueChanged(handler)
    /// subscribes to the input's value changes (the input is the sender), ShowParameter(parameter) shows a parameter's value.
    /// </summary>
    internal class CaptionedNumericInput
    {
        private readonly GridControl grid = new GridControl();
        private readonly NumericInputControl input = new NumericInputControl();

        public CaptionedNumericInput(string caption, string name)
        {
            input.Name = name;
            grid.SetDimensions(1, 2);
            grid.SetControl(0, 0, new StaticTextControl { Text = caption });
            grid.SetControl(0, 1, input);
        }

        public BaseControl GetControl() => grid;

        public void AddValueChanged(EventHandler<ValueChangedEventArgs> handler) => input.ValueChanged += handler;

        public void ShowParameter(Parameter parameter) => App.Controls.NumericInputExtensions.BindParameter(input, parameter);
    }
}
