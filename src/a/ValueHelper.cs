using App.Controls;
using TFlex.Dialogs;
using TFlex.Model;

namespace a
{
    /// <summary>
    /// Values between 013's numeric fields and the settings: A(parameter, field) writes what the field holds into
    /// the parameter (024's ReadFromControl), B(parameter) is a parameter's value.
    /// </summary>
    public static class ValueHelper
    {
        public static void A(Parameter parameter, NumericInputControl control) => parameter.ReadFromControl(control);

        public static double B(Parameter parameter) => parameter.GetDoubleValue();
    }
}
