using App.Controls;
using TFlex.Dialogs;
using TFlex.Model;

namespace h
{
    /// <summary>
    /// Reads a numeric input into a new parameter: its variable when it has
    /// one, else its number (024's ReadFromControl).
    /// </summary>
    public static class ParameterAccessor
    {
        public static Parameter ReadParameter(NumericInputControl control)
        {
            var parameter = new Parameter();
            parameter.ReadFromControl(control);
            return parameter;
        }
    }
}
