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

    }
}
