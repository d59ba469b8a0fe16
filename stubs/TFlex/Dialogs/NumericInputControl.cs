// Stand-in of the CAD host's API (see README).
using System;
using System.Globalization;
using TFlex.Model;

namespace TFlex.Dialogs
{
    /// <summary>A numeric input: a value or a variable; it raises ValueChanged when either changes.</summary>
    public class NumericInputControl : BaseControl
    {
        private double value;
        private Variable variable;

        public string Label { get; set; }

        public bool AllowVariable { get; set; }

        /// <summary>Whether only whole numbers are taken.</summary>
        public bool IsIntegral { get; set; }

        public bool IsManyValues { get; set; }

        public string ManyValuesText { get; set; }

        public string HintText { get; set; }

        public bool AutoApplyByTimeout { get; set; } = true;

        public double IncrementStep { get; set; } = 1.0;

        public double? Minimum { get; private set; }

        public event EventHandler<ValueChangedEventArgs> ValueChanged;

        public event EventHandler<BaseEventArgs> ChangesApplied;

        public double Value
        {
            get => variable != null && variable.IsReal ? variable.RealValue : value;
            set
            {
                if (variable == null && this.value == value)
                    return;
                variable = null;
                this.value = value;
                ValueChanged?.Invoke(this, new ValueChangedEventArgs(Value));
            }
        }

        public Variable Variable
        {
            get => variable;
            set
            {
                if (variable == value)
                    return;
                variable = value;
                if (value != null && value.IsReal)
                    this.value = value.RealValue;
                ValueChanged?.Invoke(this, new ValueChangedEventArgs(Value));
            }
        }

        public string Text => IsManyValues ? ManyValuesText : variable != null ? (string.IsNullOrEmpty(variable.Name) ? variable.Expression : variable.Name) : Value.ToString(CultureInfo.CurrentCulture);

        public void SetMin(double min)
        {
            Minimum = min;
        }

        public void ClearValue()
        {
            variable = null;
            value = 0.0;
            ValueChanged?.Invoke(this, new ValueChangedEventArgs(Value));
        }

        public void ApplyChanges()
        {
            ChangesApplied?.Invoke(this, new BaseEventArgs());
        }
        public void SetValue(double value, Variable variable) { if (variable != null) Variable = variable; else Value = value; }
        public void SetValue(double value) { SetValue(value, null); }

        public NumericInputControl()
        {
        }

        public NumericInputControl(string name) : base(name)
        {
        }

        /// <summary>Raised when the input becomes the active one.</summary>
        public event EventHandler<BaseEventArgs> Activated;
    
        /// <summary>Whether the input shows up/down arrows.</summary>
        public bool HasUpDown { get; set; } = true;

        public double? Maximum { get; private set; }

        public void SetMax(double max) { Maximum = max; }
}
}
