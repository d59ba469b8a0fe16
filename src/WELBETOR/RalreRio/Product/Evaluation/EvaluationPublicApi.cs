using System.Reflection;
using App.Units;
using TFlex.CadReportGenerator;

namespace WELBETOR.RalreRio.Product.Evaluation
{
    /// <summary>
    /// Публичный API класса продукта Оценка и отчет
    /// </summary>
    [Obfuscation(Exclude = true)]
    public static class EvaluationPublicApi
    {
        /// <summary>
        /// Метод создает структуру строк новой спецификации
        /// </summary>
        /// <param name="context"></param>
        /// <param name="info"></param>
        /// <param name="groupByOriginalGroups"></param>
        /// <returns></returns>
        public static bool ProcessItemsGroup(MacroCallContext context, GroupItemInfo info, bool is90degree = false, bool groupByOriginalGroups = false)
        {
            // The report calls this once for each group; only the call for the header group opens
            // the settings dialog.
            return EvaluationService.ApplyGrouping(context, info, is90degree, groupByOriginalGroups);
        }

        /// <summary>
        /// Метод оставляет в значении параметра только цифры, точку и минус
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string ParseDouble(string s)
        {
            // Keeps only digits, dots and minus signs after the decimal separator is replaced, so
            // "1,5 kg" can become "1.5".
            return EvaluationService.ExtractNumber(s);
        }

        /// <summary>
        /// Метод возвращает значение параметра "Профиль" для дисплея
        /// </summary>
        /// <param name="context"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string GetProfileIcon(MacroCallContext context, ItemInfo item)
        {
            // Returns an empty string for rows whose kind is not ValueOption0.
            return EvaluationService.GetProfileIcon(context, item);
        }

        /// <summary>
        /// Метод возвращает значение реза в начале строки
        /// </summary>
        /// <param name="context"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string GetStartRotationIcon(MacroCallContext context, ItemInfo item)
        {
            return EvaluationService.GetStartRotationIcon(context, item);
        }

        /// <summary>
        /// Метод возвращает значение реза в конце строки
        /// </summary>
        /// <param name="context"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string GetEndRotationIcon(MacroCallContext context, ItemInfo item)
        {
            return EvaluationService.GetEndRotationIcon(context, item);
        }

        /// <summary>
        /// Метод возвращает значение поворота начала профиля в шаблон
        /// </summary>
        /// <param name="context"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string GetStartRotationIconPage(MacroCallContext context, ItemInfo item)
        {
            return EvaluationService.GetStartRotationIconPage(context, item);
        }

        /// <summary>
        /// Метод возвращает значение поворота конца профиля в шаблон
        /// </summary>
        /// <param name="context"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string GetEndRotationIconPage(MacroCallContext context, ItemInfo item)
        {
            return EvaluationService.GetEndRotationIconPage(context, item);
        }

        /// <summary>
        /// Метод возвращает значение реза в начале профиля в шаблон
        /// </summary>
        /// <param name="context"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string GetStartCutIcon(MacroCallContext context, ItemInfo item)
        {
            return EvaluationService.GetStartCutIcon(context, item);
        }

        /// <summary>
        /// Метод возвращает значение реза в конце профиля в шаблон
        /// </summary>
        /// <param name="context"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string GetEndCutIcon(MacroCallContext context, ItemInfo item)
        {
            return EvaluationService.GetEndCutIcon(context, item);
        }

        /// <summary>
        /// Метод возвращает значение с единицами измерения длины
        /// </summary>
        /// <param name="context"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static string GetLengthUnit(MacroCallContext context, string val)
        {
            // The value is returned unchanged until settings have been chosen at least once during
            // grouping.
            return EvaluationService.FormatLength(context, val);
        }

        /// <summary>
        /// Метод возвращает значение с единицами измерения массы
        /// </summary>
        /// <param name="context"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static string GetWeightUnit(MacroCallContext context, string val)
        {
            return EvaluationService.FormatWeight(context, val);
        }

        /// <summary>
        /// Метод возвращает значение с единицами измерения площади
        /// </summary>
        /// <param name="context"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static string GetAreaUnit(MacroCallContext context, string val)
        {
            return EvaluationService.FormatArea(context, val);
        }

        /// <summary>
        /// Переменная класса сервиса оценки и отчета
        /// </summary>
        private static readonly ReportEvaluator EvaluationService = new ReportEvaluator();
    }
}
