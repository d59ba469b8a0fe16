/*
 * Extension methods for TFlex parameters, which hold either a plain number or a link to a model
 * variable. The read methods prefer a real variable's RealValue when one is attached. The
 * arithmetic methods first compute the numeric result through GetDoubleValue. If an operand has a
 * variable, they then build a new Variable in that variable's document, join operand names (or
 * expressions, when unnamed) and plain numbers with strings from Resources2.Labels, and call
 * Regenerate. The copy methods move a value and a variable reference into an existing parameter,
 * either from a NumericInputControl (the reverse of BindParameter) or from another parameter.
 */
using System;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D.Geometry;

namespace App.Controls
{
   /// <summary>
   /// None of these methods checks its first parameter for null, so a null receiver throws when its
   /// first property is read.
   /// </summary>
   public static class ParameterExtensions
    {
        #region Получение конкретных значений
        /// <summary>
        /// Получение значения параметра для использования в коде
        /// </summary>
        /// <param name="param">экземпляр параметра</param>
        /// <returns>Возвращает int для коде</returns>
        public static int GetIntValue(this Parameter param)
        {
            // A real variable's value is truncated toward zero by the cast, so 2.9 gives 2 and
            // -2.9 gives -2; a non-real variable, or no variable, falls back to IntValue.
            if (param.Variable is not null)
                if (param.Variable.IsReal)
                    return (int)param.Variable.RealValue;
                else
                    return param.IntValue;
            else
                return param.IntValue;
        }
        /// <summary>
        /// Получение значения параметра для использования в коде
        /// </summary>
        /// <param name="param">экземпляр параметра</param>
        /// <returns>Возвращает true/false для коде</returns>
        public static bool IsAtLeastOne(this Parameter param)
        {
            // With a variable attached, only a real variable can give true, so a non-real variable
            // always gives false whatever the stored value. Without a variable, Value is truncated
            // first: 0.99 gives false, 1.0 gives true.
            if (param.Variable is not null)
                if (param.Variable.IsReal && (int)param.Variable.RealValue >= 1)
                    return true;
                else
                    return false;
            else
                if ((int)param.Value >= 1)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Получение значения параметра для использования в коде
        /// </summary>
        /// <param name="param">экземпляр параметра</param>
        /// <returns>Возвращает double для коде</returns>
        public static double GetDoubleValue(this Parameter param)
        {
            // Uses the same preference as GetIntValue, but a non-real variable or a missing
            // variable returns the stored Value rather than IntValue.
            if (param.Variable is not null)
                if (param.Variable.IsReal)
                    return param.Variable.RealValue;
                else
                    return param.Value;
            else
                return param.Value;
        }
        /// <summary>
        /// Получение значения параметра для использования в коде
        /// </summary>
        /// <param name="param">экземпляр параметра</param>
        /// <returns>Возвращает строку для коде</returns>
        public static string GetText(this Parameter param)
        {
            // A real variable is formatted with the current culture, so its decimal separator can
            // differ between machines. A non-real variable returns TextValue. Without a variable
            // the result is a fixed label string and never the numeric Value.
            if (param.Variable is not null)
                if (param.Variable.IsReal)
                    return param.Variable.RealValue.ToString();
                else
                    return param.Variable.TextValue;
            else return Resources2.Labels.aA();
        }
        #endregion
        #region Проверка равенства
        /// <summary>
        /// Проверка 2 параметров на равенство значений
        /// </summary>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        /// <returns></returns>
        public static bool AreEqual(Parameter param1, Parameter param2)
        {
            // All three parts must match for a true result.
            bool equal = true;
            // Variables are compared by reference, so two separate variables with identical
            // expressions still make the parameters unequal; a null on either side throws.
            if (param1.IntValue != param2.IntValue || param1.Value != param2.Value || !ReferenceEquals(param1.Variable, param2.Variable)) equal = false;
            return equal;
        }
        #endregion
        #region Сложение,Вычитание,Умножение
        /// <summary>
        /// Создание копии параметра
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static Parameter Clone(this Parameter param)
        {
            // Starts from Parameter.Default, copies only Value, and assigns the same Variable
            // object, so the copy and the source share one variable.
            Parameter copy = Parameter.Default();
            copy.Value = param.Value;
            copy.Variable = param.Variable;
            return copy;
        }
        /// <summary>
        /// The sum is always computed from GetDoubleValue. When neither operand has a variable,
        /// none of the branches below runs and the result carries only the number.
        /// </summary>
        public static Parameter Add(this Parameter param, Parameter paramR)
        {
            double value = param.GetDoubleValue();
            double valueR = paramR.GetDoubleValue();

            Parameter result = new Parameter(value + valueR);

            // With two variables, the new variable lives in the left operand's document and
            // prefers operand names over expressions, so the result refers to named variables
            // where it can.
            if (param.Variable is not null && paramR.Variable is not null)
            {
                result.Variable = new Variable(param.Variable.Document);
                // When only the right-hand variable is unnamed, the last branch uses its
                // expression instead of its empty Name.
                if (string.IsNullOrEmpty(param.Variable.Name) && string.IsNullOrEmpty(paramR.Variable.Name))
                    result.Variable.Expression = param.Variable.Expression + Resources2.Labels.aa() + paramR.Variable.Expression;
                else
                    if (string.IsNullOrEmpty(param.Variable.Name) && !string.IsNullOrEmpty(paramR.Variable.Name))
                    result.Variable.Expression = param.Variable.Expression + Resources2.Labels.aa() + paramR.Variable.Name;
                else
                    result.Variable.Expression = param.Variable.Name + Resources2.Labels.aa() + (string.IsNullOrEmpty(paramR.Variable.Name) ? paramR.Variable.Expression : paramR.Variable.Name);
                // Regenerate is called in each branch only after Expression is fully built.
                result.Variable.Regenerate(true);
            }
            else if (param.Variable is not null && paramR.Variable is null)
            {
                // Only the left side has a variable. The right number is written with
                // InvariantCulture, so 2.5 stays "2.5" in the expression even under a culture that
                // writes "2,5".
                result.Variable = new Variable(param.Variable.Document);
                if (String.IsNullOrEmpty(param.Variable.Name))
                    result.Variable.Expression = param.Variable.Expression + Resources2.Labels.aa() + valueR.ToString(System.Globalization.CultureInfo.InvariantCulture);
                else
                    result.Variable.Expression = param.Variable.Name + Resources2.Labels.aa() + valueR.ToString(System.Globalization.CultureInfo.InvariantCulture);
                result.Variable.Regenerate(true);
            }
            else if (param.Variable is null && paramR.Variable is not null)
            {
                // Only the right side has a variable, so the expression starts with that variable
                // and puts the left number after it; for addition this order does not change the
                // sum.
                result.Variable = new Variable(paramR.Variable.Document);
                if (String.IsNullOrEmpty(paramR.Variable.Name))
                    result.Variable.Expression = paramR.Variable.Expression + Resources2.Labels.aa() + value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                else
                    result.Variable.Expression = paramR.Variable.Name + Resources2.Labels.aa() + value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                result.Variable.Regenerate(true);
            }

            return result;
        }
        /// <summary>
        /// Вычитание
        /// </summary>
        /// <param name="param"></param>
        /// <param name="paramR"></param>
        /// <returns></returns>
        public static Parameter Subtract(this Parameter param, Parameter paramR)
        {
            // Mirrors Add, but the joining strings differ by case. An unnamed right-hand
            // expression is preceded by aB and followed by ab, while a right-hand name or a number
            // is preceded by aC.
            double value = param.GetDoubleValue();
            double valueR = paramR.GetDoubleValue();

            Parameter result = new Parameter(value - valueR);

            if (param.Variable is not null && paramR.Variable is not null)
            {
                result.Variable = new Variable(param.Variable.Document);
                // Both unnamed: left expression, aB, right expression, then ab.
                if (string.IsNullOrEmpty(param.Variable.Name) && string.IsNullOrEmpty(paramR.Variable.Name))
                    result.Variable.Expression = param.Variable.Expression + Resources2.Labels.aB() + paramR.Variable.Expression + Resources2.Labels.ab();
                else
                    if (string.IsNullOrEmpty(param.Variable.Name) && !string.IsNullOrEmpty(paramR.Variable.Name))
                    result.Variable.Expression = param.Variable.Expression + Resources2.Labels.aC() + paramR.Variable.Name;
                else
                    result.Variable.Expression = string.IsNullOrEmpty(paramR.Variable.Name) ? param.Variable.Name + Resources2.Labels.aB() + paramR.Variable.Expression + Resources2.Labels.ab() : param.Variable.Name + Resources2.Labels.aC() + paramR.Variable.Name;
                result.Variable.Regenerate(true);
            }
            else if (param.Variable is not null && paramR.Variable is null)
            {

                result.Variable = new Variable(param.Variable.Document);
                if (String.IsNullOrEmpty(param.Variable.Name))
                    result.Variable.Expression = param.Variable.Expression + Resources2.Labels.aC() + valueR.ToString(System.Globalization.CultureInfo.InvariantCulture);
                else
                    result.Variable.Expression = param.Variable.Name + Resources2.Labels.aC() + valueR.ToString(System.Globalization.CultureInfo.InvariantCulture);
                result.Variable.Regenerate(true);
            }
            else if (param.Variable is null && paramR.Variable is not null)
            {
                // Unlike in Add, the left number is kept first here, because subtraction depends
                // on operand order.
                result.Variable = new Variable(paramR.Variable.Document);
                if (String.IsNullOrEmpty(paramR.Variable.Name))
                    result.Variable.Expression = value.ToString(System.Globalization.CultureInfo.InvariantCulture) + Resources2.Labels.aB() + paramR.Variable.Expression + Resources2.Labels.ab();
                else
                    result.Variable.Expression = value.ToString(System.Globalization.CultureInfo.InvariantCulture) + Resources2.Labels.aC() + paramR.Variable.Name;
                result.Variable.Regenerate(true);

            }

            return result;
        }
        /// <summary>
        /// Умножение
        /// </summary>
        /// <param name="param"></param>
        /// <param name="multiplier"></param>
        /// <returns></returns>
        public static Parameter Multiply(this Parameter param, double multiplier)
        {
            // The multiplier is applied to the GetDoubleValue result and is written into the
            // expression with InvariantCulture.
            Parameter result = new Parameter(param.GetDoubleValue() * multiplier);
            if (param.Variable is not null)
            {
                result.Variable = new Variable(param.Variable.Document);
                // An unnamed expression is placed between ac and aD before the multiplier, while a
                // name uses ad. Both forms end with ab.
                if (string.IsNullOrEmpty(param.Variable.Name))
                    result.Variable.Expression = Resources2.Labels.ac() + param.Variable.Expression + Resources2.Labels.aD() + multiplier.ToString(System.Globalization.CultureInfo.InvariantCulture) + Resources2.Labels.ab();
                else
                    result.Variable.Expression = param.Variable.Name + Resources2.Labels.ad() + multiplier.ToString(System.Globalization.CultureInfo.InvariantCulture) + Resources2.Labels.ab();
                result.Variable.Regenerate(true);
            }
            return result;
        }
        /// <summary>
        /// Разворот знака
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static Parameter Negate(this Parameter param)
        {
            // The numeric result is the negated GetDoubleValue. With a variable, the name (or
            // expression, when unnamed) is wrapped between aB and ab.
            Parameter result = new Parameter(-param.GetDoubleValue());
            if (param.Variable is not null)
            {
                result.Variable = new Variable(param.Variable.Document);
                if (string.IsNullOrEmpty(param.Variable.Name))
                    result.Variable.Expression = Resources2.Labels.aB() + param.Variable.Expression + Resources2.Labels.ab();
                else
                    result.Variable.Expression = Resources2.Labels.aB() + param.Variable.Name + Resources2.Labels.ab();
                result.Variable.Regenerate(true);
            }
            return result;
        }
        #endregion
        #region Copy values (Устанавливает значения из одного параметра в другой)
        /// <summary>
        /// Устанавливает данные из элемента ввода в параметр
        /// </summary>
        /// <param name="param">устанавливаемый параметр</param>
        /// <param name="numInput">источник данных</param>
        public static void ReadFromControl(this Parameter param, NumericInputControl numInput)
        {
            // The control's Value is copied in both branches; only the variable link differs. When
            // the control holds a variable, the parameter keeps its last numeric value next to the
            // link.
            if (numInput.Variable == null)
            {
                param.Variable = null;
                param.Value = numInput.Value;
            }
            else
            {
                param.Value = numInput.Value;
                param.Variable = numInput.Variable;
            }
        }
        /// <summary>
        /// Создает и устанавливает значния параметра в другой экземпляр параметра
        /// </summary>
        /// <param name="paramReceiver">Параметр картоеак заменяется</param>
        /// <param name="paramCopying">Параметр картоеак движется</param>
        public static void CopyFrom(this Parameter paramReceiver, Parameter paramCopying)
        {
            // A null source leaves the receiver unchanged. Otherwise the variable reference, or
            // null, and Value are copied, and IntValue is not touched.
            if (paramCopying != null)
            {
                if (paramCopying.Variable != null)
                {
                    paramReceiver.Variable = paramCopying.Variable;
                    paramReceiver.Value = paramCopying.Value;
                }
                else
                {
                    paramReceiver.Variable = null;
                    paramReceiver.Value = paramCopying.Value;
                }
            }
        }
        #endregion
    }
}
