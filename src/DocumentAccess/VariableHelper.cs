using TFlex.Model;

namespace DocumentAccess
{
    /// <summary>A profile drawing's variables by name.</summary>
    internal static class VariableHelper
    {
        public static bool VariableExists(Document document, string name) => document.FindVariable(name) != null;

        /// <summary>The variable's value; 0 when the drawing has no variable of that name.</summary>
        public static double GetVariableRealValue(Document document, string name) => document.FindVariable(name)?.RealValue ?? 0.0;
    }
}
