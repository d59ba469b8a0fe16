using System.Globalization;
using TFlex.Dialogs;
using TFlex.Model;

namespace a
{
    /// <summary>
    /// A preset's parameters as 009's command and panels read and write them:
    /// A/ApplyValue/Assign(parameter, input) take the input's variable, else its value, into the parameter;
    /// GetValue(parameter) is its value and GetWholeNumber(parameter) its whole number; Copy(target, source) copies one parameter into
    /// another; Format shows a value in the current culture.
    /// </summary>
    internal static class Formatter
    {
        public static void A(Parameter parameter, NumericInputControl input)
        {
            if (parameter == null || input == null)
                return;
            if (input.Variable != null)
                parameter.Variable = input.Variable;
            else
            {
                parameter.Variable = null;
                parameter.Value = input.Value;
            }
        }

        public static void ApplyValue(Parameter parameter, NumericInputControl input) => A(parameter, input);

        public static void Assign(Parameter parameter, NumericInputControl input) => A(parameter, input);

        public static double GetValue(Parameter parameter) => parameter?.Value ?? 0d;

        public static int GetWholeNumber(Parameter parameter) => (int)System.Math.Round(GetValue(parameter));

        public static void Copy(Parameter target, Parameter source)
        {
            if (target == null || source == null)
                return;
            target.Variable = source.Variable;
            target.Value = source.Value;
        }

        public static string Format(double value) => value.ToString(CultureInfo.CurrentCulture);
    }
}
