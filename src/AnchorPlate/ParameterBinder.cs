using TFlex.Dialogs;
using TFlex.Model;

namespace AnchorPlate
{
    /// <summary>
    /// Takes an input's value into a parameter: the variable the user entered binds the parameter, else the number is
    /// its value (Bind, or A). Its callers call it when an input's value changes.
    /// </summary>
    internal static class ParameterBinder
    {
        public static void Bind(Parameter parameter, NumericInputControl input)
        {
            if (parameter == null || input == null)
                return;
            if (input.Variable != null)
            {
                parameter.Variable = input.Variable;
                return;
            }
            parameter.Variable = null;
            parameter.Value = input.Value;
        }

        public static void A(Parameter parameter, NumericInputControl input) => Bind(parameter, input);

        public static Parameter ToParameter(double value) => new Parameter(value);
    }
}
