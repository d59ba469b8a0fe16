using TFlex.Model;

namespace a
{
    /// <summary>Reading the host's parameters (056's obfuscated helper, written from its callers).</summary>
    public static class ParameterUtil
    {
        /// <summary>The value of the parameter (a plain number converts to a parameter of that value).</summary>
        public static double ToDouble(Parameter parameter) => parameter.Value;
    }
}
