using TFlex.Model;

namespace ProfilePlugin
{
    /// <summary>A profile drawing's size by its variable's name: the variable's value, 0 without one.</summary>
    internal static class DimensionCalculator
    {
        public static double GetVariableValue(Document document, string name) => document.FindVariable(name)?.RealValue ?? 0.0;
    }
}
