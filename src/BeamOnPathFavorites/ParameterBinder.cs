using TFlex.Dialogs;
using TFlex.Model;
using App.Controls;

namespace BeamOnPathFavorites
{
    /// <summary>Shows a parameter in a numeric input: 024's BindParameter.</summary>
    internal static class ParameterBinder
    {
        public static void Apply(NumericInputControl control, Parameter parameter) => control.BindParameter(parameter);
    }
}
