using System;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Units;

namespace ParameterDialogs.Layout
{
    /// <summary>
    /// A parameter field of the bolt panels: 024's NumericInputWrapper under the panels' one-letter names. A(parameter)
    /// binds it, g() is the parameter it holds (what was entered), h() its text, H() its tag; A(true)/A(text) show the
    /// text in place of a value (rows that differ), a(flag) lets it take variables; A/B/C(handler) subscribe to focus
    /// got, focus lost and changes applied, A(handler of values) to the value changes; G() applies what was typed.
    /// </summary>
    public class ParameterBinding : App.Controls.NumericInputWrapper, ControlItem
    {
        private Parameter parameter;

        public ParameterBinding(Parameter parameter, Unit unit, ControlTag tag) : base(parameter, unit, tag)
        {
            this.parameter = parameter;
            this.AddValueChangedHandler(this.OnEdited);
        }

        public BaseControl A() => this.GetControl();

        public void A(Parameter value)
        {
            this.parameter = value ?? new Parameter(0d);
            if (value != null)
                this.BindParameter(value);
        }

        /// <summary>The parameter the field holds, with what was entered.</summary>
        public Parameter g() => this.parameter;

        public string h() => this.GetText();

        public object H() => this.GetTag();

        public void A(bool manyValues) => this.SetManyValues(manyValues);

        public void A(string text) => this.SetManyValuesText(text);

        public void a(bool allowVariable) => this.SetAllowVariable(allowVariable);

        public void A(EventHandler<ValueChangedEventArgs> handler) => this.AddValueChangedHandler(handler);

        public void A(EventHandler handler) => this.AddGotFocusHandler(handler);

        public void B(EventHandler handler) => this.AddLostFocusHandler(handler);

        public void C(EventHandler handler) => this.AddChangesAppliedHandler(handler);

        public void G() => this.ApplyPendingChanges();

        private void OnEdited(object sender, ValueChangedEventArgs e)
        {
            var edited = new Parameter(this.GetValue());
            if (this.GetVariable() != null)
                edited.Variable = this.GetVariable();
            this.parameter = edited;
        }
    }
}
