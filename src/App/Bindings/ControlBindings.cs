using App.Controls;
using TFlex.Dialogs;
using TFlex.Model;

namespace App.Bindings
{
    /// <summary>
    /// A numeric input bound to a model parameter, as 009's panes read and write it: A(input,
    /// parameter) shows the parameter (024's BindParameter: its variable, else its value); GetParameter(input) is what the input
    /// holds, as a parameter (its variable, else its value). It stands in the pane's namespace: 024's
    /// App.Commands.ControlBindings is another class.
    /// </summary>
    internal static class ControlBindings
    {
        public static void A(NumericInputControl input, Parameter parameter) => input.BindParameter(parameter);

        public static Parameter GetParameter(NumericInputControl input) => input.Variable != null ? new Parameter(input.Variable) : new Parameter(input.Value);
    }
}
