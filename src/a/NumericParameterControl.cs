/*
 * Adapts the base numeric input wrapper to the preset panels' interfaces. Apart from SelectedItem,
 * each member forwards to a base method. The many names here are aliases for a few actions:
 * binding a parameter, subscribing to value or focus changes, setting the increment step, and
 * enabling or disabling the control.
 */
using System;
using TFlex.Dialogs;
using TFlex.Model;

namespace a
{
    /// <summary>
    /// A numeric cell of a preset panel's row bound to a model parameter: 024's
    /// NumericInputWrapper (parameter, display unit, tag) under the panels' names.
    /// </summary>
    public class NumericParameterControl : App.Controls.NumericInputWrapper, IControlItem, IParameterInput
    {
        /// <summary>
        /// Hands all three arguments straight to the base wrapper and sets up nothing else.
        /// </summary>
        public NumericParameterControl(Parameter parameter, TFlex.Model.Units.Unit unit, object tag)
            : base(parameter, unit, tag)
        {
        }

        /// <summary>
        /// Input() and A() both return the same base numeric control.
        /// </summary>
        BaseControl IParameterInput.Input() => GetNumericControl();

        BaseControl IParameterInput.A() => GetNumericControl();

        /// <summary>A numeric input holds no chosen item.</summary>
        SelectControlItem IParameterInput.SelectedItem => null;

        void IParameterInput.D() => Disable();

        void IParameterInput.c() => Enable();

        public NumericInputControl g() => GetNumericControl();

        public void SetValue(Parameter parameter) => BindParameter(parameter);

        /// <summary>
        /// This hides the base method of the same name and calls it through base, which avoids
        /// recursing into itself. The alias overloads below route through it.
        /// </summary>
        public void AddValueChangedHandler(EventHandler<ValueChangedEventArgs> handler) => base.AddValueChangedHandler(handler);

        public void AddValueChanged(EventHandler<ValueChangedEventArgs> handler) => AddValueChangedHandler(handler);

        public void A(EventHandler<ValueChangedEventArgs> handler) => AddValueChangedHandler(handler);

        public void A(Parameter parameter) => BindParameter(parameter);

        /// <summary>
        /// The handler's delegate type picks the overload. A plain EventHandler subscribes to focus
        /// gained, not to value changes.
        /// </summary>
        public void A(EventHandler handler) => AddGotFocusHandler(handler);

        public void B(EventHandler handler) => AddLostFocusHandler(handler);

        public void A(int step) => SetIncrementStep(step);

        public void SetParameter(Parameter parameter) => BindParameter(parameter);

        public void AddFocusHandler(EventHandler handler) => AddGotFocusHandler(handler);

        public void AddGotFocus(EventHandler handler) => AddGotFocusHandler(handler);

        public void AddLostFocus(EventHandler handler) => AddLostFocusHandler(handler);

        /// <summary>
        /// Activated and deactivated are only focus gained and focus lost, not separate events.
        /// </summary>
        public void AddActivatedHandler(EventHandler handler) => AddGotFocusHandler(handler);

        public void AddDeactivatedHandler(EventHandler handler) => AddLostFocusHandler(handler);

        public void AddLeaveHandler(EventHandler handler) => AddLostFocusHandler(handler);
    }
}
