using TFlex.Model;

namespace a
{
    /// <summary>
    /// Reads and compares the values of parameters.
    /// </summary>
    internal static class ParamEquality
    {
        /// <summary>The parameter's current value.</summary>
        public static double GetValue(Parameter parameter) => parameter.Value;

        /// <summary>True when both are null or both hold the same value.</summary>
        public static bool EqualParameters(Parameter parameter1, Parameter parameter2)
        {
            if (ReferenceEquals(parameter1, parameter2))
                return true;
            if (parameter1 == null || parameter2 == null)
                return false;
            return parameter1.Value == parameter2.Value;
        }
    }
}
