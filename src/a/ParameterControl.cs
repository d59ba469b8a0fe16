using System;
using TFlex.Dialogs;
using TFlex.Model;

namespace a
{
    /// <summary>
    /// A number input for a parameter in 038's length editor: its caption and
    /// unit, the parameter it shows (its variable, else its value), its grid (A), made active (B) or inactive (b), and
    /// the input's value changes.
    /// </summary>
    public class ParameterControl
    {
        private readonly NumericInputControl input;
        private readonly GridControl grid;

        public ParameterControl(string caption, string unit)
        {
            input = new NumericInputControl(caption) { Label = caption, HintText = unit, AllowVariable = true };
            grid = new GridControl(caption, 1, 1);
            grid.SetControl(0, 0, input);
        }

        public GridControl A() => grid;

        public void A(EventHandler<ValueChangedEventArgs> handler) => input.ValueChanged += handler;

        public void A(Parameter parameter)
        {
            if (parameter == null)
                return;
            input.SetValue(parameter.Value, parameter.Variable);
        }

        public void B() => input.IsEnabled = true;

        public void b() => input.IsEnabled = false;
    }
}
