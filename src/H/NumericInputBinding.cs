using App.Controls;
using TFlex.Dialogs;
using TFlex.Model;

namespace H
{
    /// <summary>A parameter shown in one of 013's numeric fields (Bind: 024's BindParameter).</summary>
    public static class NumericInputBinding
    {
        public static void Bind(NumericInputControl control, Parameter parameter) => control.BindParameter(parameter);
    }
}
