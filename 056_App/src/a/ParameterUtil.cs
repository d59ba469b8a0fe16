using TFlex.Model;

namespace a
{
    /// <summary>
    /// Helpers on the host's parameters (056's obfuscated helper, written from its callers): a copy that keeps the
    /// variable binding, and equality by binding or value.
    /// </summary>
    public static class ParameterUtil
    {
        /// <summary>A new parameter bound to the same variable, or holding the same value; null stays null.</summary>
        public static Parameter C(Parameter p)
        {
            if (p == null)
                return null;
            return p.Variable != null ? new Parameter(p.Variable) : new Parameter(p.Value);
        }

        /// <summary>True when both are null, or both read the same variable, or both unbound with the same value.</summary>
        public static bool A(Parameter left, Parameter right)
        {
            if (left == null || right == null)
                return left == null && right == null;
            if (left.Variable != null || right.Variable != null)
                return left.Variable == right.Variable;
            return left.Value == right.Value;
        }
        /// <summary>The parameter's number: its variable's value when bound, else its own.</summary>
        public static double GetValue(Parameter p) => p.Value;
    }
}
