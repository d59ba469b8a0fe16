/*
 * Shows a captioned numeric input: a static label sits above a NumericInputControl in a 2×1 grid.
 * The input's value-change, applied-change and focus-loss events are re-raised through separate
 * delegates, reachable by public events or overloaded registration methods. SetParameter and
 * GetParameter convert between a model Parameter and the input through H.ModelObjectConverter.A
 * overloads. The optional autoApply flag turns on the input's timed auto-apply.
 */
using System;
using TFlex.Dialogs;

namespace RodConnections {
    public class NumericParameterControl {
        private readonly StaticTextControl label;
        private readonly NumericInputControl input;
        private GridControl grid;
        private event EventHandler<ValueChangedEventArgs> valueChanged;
        private event EventHandler<BaseEventArgs> changesApplied;
        /// <summary>
        /// No public event wraps this delegate; only the plain-EventHandler registration overload
        /// reaches it.
        /// </summary>
        private event EventHandler lostFocus;


        /// <summary>
        /// Свойство управления ввода
        /// </summary>
        public GridControl GetGrid() {
            return grid;
        }

        private void SetGrid(GridControl value) {
            grid = value;
        }

        /// <summary>
        /// All three registration pairs share one name. The handler's delegate type chooses the
        /// event: ValueChangedEventArgs goes to per-edit changes, BaseEventArgs to applied changes,
        /// and a plain EventHandler to focus loss.
        /// </summary>
        // The input's events under the other windows' names: applied changes and value changes.
        public event EventHandler<BaseEventArgs> ChangesApplied {
            // The value has type EventHandler<BaseEventArgs>, so this reaches the overload that
            // feeds changesApplied.
            add { AddChangesApplied(value); }
            remove { RemoveChangesApplied(value); }
        }

        public event EventHandler<ValueChangedEventArgs> ValueChanged {
            // Although the method name is the same, the ValueChangedEventArgs overload is chosen
            // here, so handlers land on valueChanged.
            add { AddChangesApplied(value); }
            remove { RemoveChangesApplied(value); }
        }

        public void AddChangesApplied(EventHandler<ValueChangedEventArgs> handler) {
            valueChanged += handler;
        }

        public void RemoveChangesApplied(EventHandler<ValueChangedEventArgs> handler) {
            valueChanged -= handler;
        }

        public void AddChangesApplied(EventHandler<BaseEventArgs> handler) {
            changesApplied += handler;
        }

        public void RemoveChangesApplied(EventHandler<BaseEventArgs> handler) {
            changesApplied -= handler;
        }

        /// <summary>
        /// Handlers registered through this overload run when the input loses focus.
        /// </summary>
        public void AddChangesApplied(EventHandler handler) {
            lostFocus += handler;
        }

        public void RemoveChangesApplied(EventHandler handler) {
            lostFocus -= handler;
        }

        public NumericParameterControl(string caption, bool autoApply = false) {
            label = new StaticTextControl();
            label.Text = caption;
            input = new NumericInputControl();
            // With the default false, the input does not auto-apply after a timeout.
            input.AutoApplyByTimeout = autoApply;
            // All three input events are subscribed before the control is exposed, so none are
            // missed once it is shown.
            input.ValueChanged += OnValueChanged;
            input.ChangesApplied += OnChangesApplied;
            input.LostFocus += OnLostFocus;
            SetGrid(new GridControl
            {
                RowCount = 2,
                ColumnCount = 1
            });
            GetGrid().SetControl(0, 0, label);
            GetGrid().SetControl(1, 0, input);
        }

        /// <summary>
        /// Задаёт число, выбранное в переданном параметре 
        /// </summary>
        public void SetParameter(TFlex.Model.Parameter parameter) {
            // Pushes the parameter's value into the input through the converter.
            H.ModelObjectConverter.A(input, parameter);
        }

        /// <summary>
        /// Возвращает параметр, соответствующий введённому значению.
        /// </summary>
        public TFlex.Model.Parameter GetParameter() {
            // Builds a parameter from the input's current value through the converter.
            return H.ModelObjectConverter.A(input);
        }

        private void OnValueChanged(object sender, ValueChangedEventArgs e) {
            // The input's sender and arguments pass through unchanged.
            valueChanged?.Invoke(sender, e);
        }

        private void OnChangesApplied(object sender, BaseEventArgs e) {
            changesApplied?.Invoke(sender, e);
        }

        private void OnLostFocus(object sender, BaseEventArgs e) {
            // The input's BaseEventArgs is passed on as the plain EventArgs a focus-loss handler
            // receives.
            lostFocus?.Invoke(sender, e);
        }
    }
}
