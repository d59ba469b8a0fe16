using System;
using App.Controls;
using TFlex.Dialogs;
using TFlex.Model;

namespace a
{
    /// <summary>
    /// A numeric field of 013's dialog tabs: 024's NumericInputWrapper under the tabs' one-letter names (as 040's
    /// Layout.ParameterBinding is for its panels): A(parameter) shows a parameter, g() is the host's input control,
    /// A(handler) subscribes to its value changes, G() applies what was typed.
    /// </summary>
    public class NumericBinding : NumericInputWrapper
    {
        public NumericBinding(Parameter parameter, TFlex.Model.Units.Unit unit, object tag) : base(parameter, unit, tag)
        {
        }

        public void A(Parameter parameter) => BindParameter(parameter);

        public NumericInputControl g() => GetNumericControl();

        public void A(EventHandler<ValueChangedEventArgs> handler) => AddValueChangedHandler(handler);

        public void G() => ApplyPendingChanges();
    }
}
