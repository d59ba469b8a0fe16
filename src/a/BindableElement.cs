using System;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Units;

namespace a
{
    /// <summary>
    /// A numeric field of the railing dialogs: 024's NumericInputWrapper (a host numeric input bound to a parameter, with
    /// a tag) under the names 006's panels call: A/AddValueChanged/AddValueChangedHandler(handler of values) subscribe
    /// to the value changes, A(handler) to focus got, B(handler) to focus lost; g()/GetControl() its control,
    /// GetInputControl() the host's input, H()/GetTag()/GetSelectedItem() its tag, G()/Commit() applies what was typed,
    /// A(value)/SetValue shows a value, Reset() clears it.
    /// </summary>
    public class BindableElement : App.Controls.NumericInputWrapper
    {
        public BindableElement(Parameter parameter, Unit unit, object tag) : base(parameter, unit, tag)
        {
        }

        public void A(EventHandler<ValueChangedEventArgs> handler) => AddValueChangedHandler(handler);

        public void AddValueChanged(EventHandler<ValueChangedEventArgs> handler) => AddValueChangedHandler(handler);

        public void A(EventHandler handler) => AddGotFocusHandler(handler);

        public void A(double value) => SetValue(value);

        public void SetValue(Parameter parameter) => BindParameter(parameter);

        public BaseControl g() => GetControl();

        public NumericInputControl GetInputControl() => GetNumericControl();

        public object H() => GetTag();

        public object GetSelectedItem() => GetTag();

        public void G() => ApplyPendingChanges();

        public void Commit() => ApplyPendingChanges();

        public void Reset() => ResetValue();

        /// <summary>Whether the field takes input: shown and enabled.</summary>
        public bool IsActive() => IsVisible() && IsEnabled();
    }
}
