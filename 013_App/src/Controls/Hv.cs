using App.Controls;
using TFlex.Dialogs;
using TFlex.Model;

namespace H
{
    /// <summary>A parameter shown in one of 013's numeric fields (A: 024's BindParameter).</summary>
    public static class Hv
    {
        public static void A(NumericInputControl control, Parameter parameter) => control.BindParameter(parameter);
    }
}
