using TFlex.Dialogs;
using TFlex.Model;

namespace App.Fragments
{
    /// <summary>
    /// Values of parameters, as 049's ParameterValues reads them (the variable's value when it has one), under the names
    /// 038 calls: GetValue and B read it, A writes a number input's value or variable into a parameter.
    /// </summary>
    public static class ParameterValues
    {
        public static double GetValue(Parameter parameter) => App.Extrusion.ParameterValues.GetValue(parameter);

        public static double B(Parameter parameter) => GetValue(parameter);

        public static void SetFromInput(Parameter parameter, NumericInputControl input)
        {
            if (input.Variable != null)
                parameter.Variable = input.Variable;
            else
            {
                parameter.Variable = null;
                parameter.Value = input.Value;
            }
        }
    }
}
