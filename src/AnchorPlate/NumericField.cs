using System;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Units;

namespace AnchorPlate
{
    /// <summary>
    /// A numeric input cell of a table row, bound to a parameter (a value or a variable) in a unit.
    /// Its callers use two spellings of it: the readable one (ParameterPanel: InputControl, ValueChanged,
    /// GotFocus, LostFocus, TextChanged, Validate, IsCurrentAttributeVisible, SetParameter) and the one-letter one of the
    /// other panels, which register the same handlers in the same order (A for the value or the focus, B for leaving,
    /// C for an edit, g for the input, G to validate, a for the attribute, H and h for the field's binding and text).
    /// </summary>
    public class NumericField : CellItem
    {
        private readonly NumericInputControl input;
        private readonly Unit unit;
        private Parameter parameter;
        private EventHandler gotFocus;
        private EventHandler lostFocus;
        private EventHandler textChanged;
        private bool attributeVisible = true;

        public NumericField(Parameter parameter, Unit unit, string name)
        {
            this.unit = unit;
            input = new NumericInputControl { AllowVariable = true, HintText = name };
            input.Name = name;
            SetParameter(parameter);
            input.GotFocus += (sender, e) => gotFocus?.Invoke(this, EventArgs.Empty);
            input.LostFocus += (sender, e) => lostFocus?.Invoke(this, EventArgs.Empty);
            input.ValueChanged += (sender, e) => textChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The binding the panel gave this field (its hint and its index in a list of distances).</summary>
        public object Binding { get; set; }

        public override BaseControl GetControl() => input;

        public NumericInputControl InputControl() => input;

        public NumericInputControl g() => input;

        /// <summary>Shows the parameter in the input: its variable where it has one, else its value.</summary>
        public void SetParameter(Parameter value)
        {
            parameter = value ?? new Parameter(0d);
            input.SetValue(parameter.Value, parameter.Variable);
        }

        public void A(Parameter value) => SetParameter(value);

        public void ValueChanged(EventHandler<ValueChangedEventArgs> handler) => input.ValueChanged += (sender, e) => handler(this, e);

        public void A(EventHandler<ValueChangedEventArgs> handler) => ValueChanged(handler);

        public void GotFocus(EventHandler handler) => gotFocus += handler;

        public void A(EventHandler handler) => GotFocus(handler);

        public void LostFocus(EventHandler handler) => lostFocus += handler;

        public void B(EventHandler handler) => LostFocus(handler);

        public void TextChanged(EventHandler handler) => textChanged += handler;

        public void C(EventHandler handler) => TextChanged(handler);

        /// <summary>
        /// Takes the input's value back into the parameter: a variable the user entered binds it, a number sets it.
        /// </summary>
        public void Validate()
        {
            if (input.Variable != null)
                parameter.Variable = input.Variable;
            else
            {
                parameter.Variable = null;
                parameter.Value = input.Value;
            }
        }

        public void G() => Validate();

        public void IsCurrentAttributeVisible(bool visible) => attributeVisible = visible;

        public void a(bool visible) => IsCurrentAttributeVisible(visible);

        public object H() => Binding;

        /// <summary>The input's text (a number or a variable's name).</summary>
        public string GetText() => input.Text;
    }
}
