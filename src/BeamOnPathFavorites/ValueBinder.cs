using TFlex.Dialogs;
using TFlex.Model;

namespace BeamOnPathFavorites
{
    /// <summary>
    /// A parameter and the numeric input that shows it: GetValue its number,
    /// Apply takes the input's number into it.
    /// </summary>
    internal static class ValueBinder
    {
        public static double GetValue(Parameter parameter) => parameter?.Value ?? 0d;

        public static void Apply(Parameter parameter, NumericInputControl control)
        {
            if (parameter != null)
                parameter.Value = control.Value;
        }
    }
}
