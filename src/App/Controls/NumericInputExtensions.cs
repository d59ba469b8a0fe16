using TFlex.Dialogs;
using TFlex.Model;

namespace App.Controls
{
    /// <summary>
    /// Расширение элемента управленя ввода значений
    /// </summary>
    public static class NumericInputExtensions
    {
        /// <summary>
        /// Устанавливает значения элемента управления исходя на основе сохраненного параметра
        /// </summary>
        /// <param name="num">Элемент управления</param>
        /// <param name="param">Параметр содержащий в себе переменную или значение</param>
        public static void BindParameter(this NumericInputControl num, Parameter param)
        {
            // A null parameter clears any bound variable and shows zero, so the control never
            // keeps a stale link.
            if (param == null)
            {
                num.Variable = null;
                num.Value = 0;
                return;
            }

            // When a variable is present only the link is set; the control's own Value is left as
            // it was.
            if (param.Variable is not null)
            {
                num.Variable = param?.Variable;
            }
            else
            {
                // The variable is cleared before the value is written, so the control shows the
                // plain number and not a previous expression.
                num.Variable = null;
                num.Value = param.Value;
            }
        }
    }
}
