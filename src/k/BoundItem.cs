using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Units;

namespace k
{
    /// <summary>
    /// A parameter field of the grating preset's panels: 024's NumericInputWrapper under the panels' one-letter names. The
    /// setters are paired by the panels' own parallel for a plain input (OutlineSelectionDialog.CreateNumericInputValues
    /// sets allow-variable, many-values text, minimum, no auto-apply and increment on a NumericInputControl; the
    /// ParameterEditor sets the same five on its fields) and by the shared many-values mode (ControlVisibility on the
    /// plain inputs, b on the fields, in the same places): j variable, K value, a(value) set value, k clear, A(text)
    /// many-values text, A(flag) many values, b(flag) many-values mode, B(min) minimum, A(step) increment, B(flag) allow
    /// variable, a(flag) auto-apply, H tag, G apply pending, g its input control.
    /// </summary>
    public class BoundItem : App.Controls.NumericInputWrapper
    {
        public BoundItem(Parameter parameter, Unit unit, object tag) : base(parameter, unit, tag)
        {
        }

        public Variable j() => GetVariable();

        public double K() => GetValue();

        public void A(Variable variable) => SetVariable(variable);

        public void a(double value) => SetValue(value);

        public void k() => ResetValue();

        public void A(string text) => SetManyValuesText(text);

        public void A(bool manyValues) => SetManyValues(manyValues);

        public void b(bool manyValuesMode) => ApplyFlag(manyValuesMode);

        public void B(double minimum) => SetMinimum(minimum);

        public void A(double step) => SetIncrementStep(step);

        public void B(bool allowVariable) => SetAllowVariable(allowVariable);

        public void a(bool autoApply) => SetAutoApplyByTimeout(autoApply);

        public object H() => GetTag();

        public void G() => ApplyPendingChanges();

        public NumericInputControl g() => GetNumericControl();
    }
}
