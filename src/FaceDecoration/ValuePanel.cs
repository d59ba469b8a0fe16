using System;
using TFlex.Dialogs;
using TFlex.Model;

namespace FaceDecoration
{
    /// <summary>The input of a trim's gap in 039's properties window: a number input showing the parameter, its value changes handed on.</summary>
    internal class ValuePanel
    {
        private readonly NumericInputControl input = new NumericInputControl(nameof(ValuePanel)) { AllowVariable = true };

        public ValuePanel(Parameter parameter)
        {
            input.SetValue(parameter.Value, parameter.Variable);
        }

        public NumericInputControl GetInput() => input;

        public void AddValueChangedHandler(EventHandler<ValueChangedEventArgs> handler) => input.ValueChanged += handler;
    }
}
