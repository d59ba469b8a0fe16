using System;
using System.ComponentModel;
using System.Reflection;
using App.Text;

namespace App.Extensions
{
    /// <summary>
    ///     Расширения для перечислений.
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        ///     Получить описание перечисления через атрибут <see cref="DescriptionAttribute" />.
        /// </summary>
        /// <typeparam name="T">Перечисление.</typeparam>
        /// <param name="value">Значение.</param>
        /// <exception cref="ArgumentException">Если тип не является перечислением.</exception>
        /// <returns>Описание или имя перечисления, если атрибут не задан.</returns>
        public static string GetDescription<T>(this T value) where T: struct
        {
            var type = value.GetType();
            // The struct constraint also admits non-enum value types, so only this runtime check
            // rejects them.
            if (!type.IsEnum)
            {
                throw new ArgumentException(StringTable.GetNotEnumMessage(), StringTable.GetArgumentName());
            }

            // A value with no single named member, such as a flag combination or an undefined
            // number, finds no member here and falls back to its ToString text.
            var members = type.GetMember(value.ToString());
            if (members?.Length > 0)
            {
                // Only an attribute declared on the member itself is read, and the first one wins.
                var attributes = members[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attributes?.Length > 0)
                {
                    return ((DescriptionAttribute)attributes[0]).Description;
                }
            }

            return value.ToString();
        }
    }
}
