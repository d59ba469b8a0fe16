using TFlex.Model;

namespace a
{
    /// <summary>Reading the host's parameters (as 056 reads them).</summary>
    public static class ParameterUtil
    {
        /// <summary>The value of the parameter (a plain number converts to a parameter of that value).</summary>
        public static double ToDouble(Parameter parameter) => parameter.Value;

        /// <summary>The number a read value stands for: a number, a parameter's value, or text read as a number (0 when it is none).</summary>
        public static double ToNumber(object value)
        {
            switch (value)
            {
                case null: return 0.0;
                case Parameter parameter: return parameter.Value;
                case string text: return double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double number) ? number : 0.0;
                default: return System.Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>Whether the parameter is switched on (a value of at least one).</summary>
        public static bool IsEnabled(Parameter parameter) => parameter != null && parameter.Value >= 1.0;

        /// <summary>A new parameter with the same link: the variable when it has one, else the value; null stays null.</summary>
        public static Parameter Copy(Parameter parameter)
        {
            if (parameter == null)
            {
                return null;
            }
            return parameter.Variable != null ? new Parameter(parameter.Variable) : new Parameter(parameter.Value);
        }

        /// <summary>Equal when both are null, when both link the same variable, or when neither is linked and the values are equal.</summary>
        public static bool AreEqual(Parameter left, Parameter right)
        {
            if (left == null || right == null)
            {
                return left == null && right == null;
            }
            if (left.Variable != null || right.Variable != null)
            {
                return ReferenceEquals(left.Variable, right.Variable);
            }
            return left.Value == right.Value;
        }

        /// <summary>A new parameter holding the parameter's value plus the offset's (null counts as 0).</summary>
        public static Parameter AddOffset(Parameter parameter, Parameter offset)
        {
            return new Parameter((parameter != null ? parameter.Value : 0.0) + (offset != null ? offset.Value : 0.0));
        }

        /// <summary>The parameter's value as a whole number (rounded), as a count or priority is read.</summary>
        public static int ToInteger(Parameter parameter) => (int)System.Math.Round(parameter.Value);

        /// <summary>
        /// A length parameter's number in the units the model's parameters are given in (the document's), as a move of a
        /// transformation takes it.
        /// </summary>
        public static double ToModelUnits(Parameter parameter) => parameter.Value;
    }
}
