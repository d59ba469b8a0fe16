using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace c
{
    /// <summary>
    /// The text of an enum value as shown and written into fragments: its Description attribute
    /// (the rod-connection enums carry them), else its name; and the value back from such a text.
    /// </summary>
    public static class TextFormatter
    {
        public static string Format<T>(T value) => A(value);

        public static string GetDescription<T>(T value) => A(value);

        /// <summary>The value's description, else its name.</summary>
        public static string A<T>(T value)
        {
            if (value == null)
                return string.Empty;
            string name = value.ToString();
            FieldInfo field = value.GetType().GetField(name);
            var description = field?.GetCustomAttributes(typeof(DescriptionAttribute), false).OfType<DescriptionAttribute>().FirstOrDefault();
            return description?.Description ?? name;
        }

        /// <summary>The enum value whose description (or name) is the text; the default value when none is.</summary>
        public static TEnum A<TEnum>(string text) where TEnum : struct
        {
            foreach (TEnum value in Enum.GetValues(typeof(TEnum)).Cast<TEnum>())
            {
                if (A(value) == text || value.ToString() == text)
                    return value;
            }
            return default(TEnum);
        }
    }
}
