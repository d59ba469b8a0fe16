using System;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Units;

namespace a
{
    /// <summary>
    /// A parameter field of the rod-connection panels: 024's NumericInputWrapper under the names the panels
    /// call it by (the one-letter ones as 040's twin, Layout.ParameterBinding, names them: a(flag) lets it
    /// take variables, A/B/C(handler) subscribe to focus got, focus lost and changes applied, A(handler of values) to
    /// the value changes, G() applies what was typed; K() is its value, A(value)/SetValue shows a value).
    /// </summary>
    public class ParameterBinding2 : App.Controls.NumericInputWrapper
    {
        public ParameterBinding2(Parameter parameter, Unit unit, object tag) : base(parameter, unit, tag)
        {
            GetNumericControl().Activated += (sender, e) => ButtonClick?.Invoke(this, e);
        }

        public void A(double value) => SetValue(value);

        public void Set(Parameter parameter) => BindParameter(parameter);

        /// <summary>ParameterPanel2's names: its timed apply, the row's visibility shown again.</summary>
        public void PreventEmptyValue(bool value) => SetAutoApplyByTimeout(value);

        public void UpdateVisibility()
        {
            if (IsVisible())
                Show();
            else
                Hide();
        }

        public void A(Parameter parameter) => BindParameter(parameter);

        public void SetParameter(Parameter parameter) => BindParameter(parameter);

        public void Bind(Parameter parameter) => BindParameter(parameter);

        public double K() => GetValue();

        public double Value
        {
            get => GetValue();
            set => SetValue(value);
        }

        public object H() => GetTag();

        public void a(bool allowVariable) => SetAllowVariable(allowVariable);

        public void A(EventHandler<ValueChangedEventArgs> handler) => AddValueChangedHandler(handler);

        public void B(EventHandler handler) => AddLostFocusHandler(handler);

        public void C(EventHandler handler) => AddChangesAppliedHandler(handler);

        public void G() => ApplyPendingChanges();

        /// <summary>Makes the field read-only (its row's D() in 040's twin: disable).</summary>
        public void D() => Disable();

        public void Update() => ApplyPendingChanges();

        public void SetAutoUpdate(bool value) => SetAutoApplyByTimeout(value);

        public void SetAutoRefresh(bool value) => SetAutoApplyByTimeout(value);

        public void AddValueChanged(EventHandler handler) => AddValueChangedHandler((sender, e) => handler(sender, e));

        public void AddEditFinished(EventHandler handler) => AddChangesAppliedHandler(handler);

        public void Commit() => ApplyPendingChanges();

        // The angle presenter's names: applying by time-out, applying, changes applied, the focus lost.
        public void SetValidation(bool value) => SetAutoApplyByTimeout(value);

        public void Validate() => ApplyPendingChanges();

        public event EventHandler RemoveShelfClick
        {
            add => AddChangesAppliedHandler(value);
            remove => RemoveChangesAppliedHandler(value);
        }

        public event EventHandler AddShelfClick
        {
            add => AddLostFocusHandler(value);
            remove => RemoveLostFocusHandler(value);
        }

        // The names other panels use: no negative entry (a minimum of 0), the control's button,
        // an edit asked for (the focus got), a value given (the value changed), an edit begun (the focus given).
        public bool EnableMinusButton
        {
            get => GetNumericControl().Minimum == null;
            set
            {
                if (!value)
                    SetMinimum(0);
            }
        }

        public event EventHandler ButtonClick;

        /// <summary>The table window's names: its timed apply (AllChecked) and a value changed (CheckedChanged).</summary>
        public bool AllChecked
        {
            get => AutoApplyByTimeout;
            set => AutoApplyByTimeout = value;
        }

        public event EventHandler CheckedChanged
        {
            add => ValueChanged += value.Invoke;
            remove => ValueChanged -= value.Invoke;
        }

        // ParameterPanel2's names: a value applied to the parameter (ObjectValueChanged), the field's visibility
        // (ObjectVisibilityChanged: on its focus lost), an edit in the control (ControlValueChanged).
        public event EventHandler ObjectValueChanged
        {
            add => AddChangesAppliedHandler(value);
            remove => RemoveChangesAppliedHandler(value);
        }

        public event EventHandler ObjectVisibilityChanged
        {
            add => AddLostFocusHandler(value);
            remove => RemoveLostFocusHandler(value);
        }

        public event EventHandler<ValueChangedEventArgs> ControlValueChanged
        {
            add => AddValueChangedHandler(value);
            remove => RemoveValueChangedHandler(value);
        }

        public event EventHandler EditRequested
        {
            add => AddGotFocusHandler(value);
            remove => RemoveGotFocusHandler(value);
        }

        public event EventHandler<ValueChangedEventArgs> ValueCommitted
        {
            add => AddValueChangedHandler(value);
            remove => RemoveValueChangedHandler(value);
        }

        public void BeginEdit() => GetNumericControl().Focus();

        public event EventHandler<ValueChangedEventArgs> ValueChanged
        {
            add => AddValueChangedHandler(value);
            remove => RemoveValueChangedHandler(value);
        }

        public bool AutoApplyByTimeout
        {
            get => GetAutoApplyByTimeout();
            set => SetAutoApplyByTimeout(value);
        }
    }
}
