using App.Text;

namespace App.Extensions
{
    /// <summary>
    ///     Расширения для строк.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        ///     Заменить все подстановочные значения в строке.
        /// </summary>
        /// <param name="value">Строка.</param>
        /// <param name="values">Подстановочные значения.</param>
        /// <returns>Строка с замененными подстановочными значениями.</returns>
        public static string FillPlaceholders(this string value, params string[] values)
        {
            var i = 1;
            // Placeholders are numbered from 1 in argument order. Each pass works on the previous
            // result, so a value containing a later placeholder gets filled too.
            foreach (var replacement in values)
            {
                value = value.Replace(StringTable.GetPlaceholderPrefix() + i + StringTable.GetPlaceholderSuffix(), replacement);
                i++;
            }

            return value;
        }
    }
}
