using System.ComponentModel;
using System.Reflection;

namespace c
{
    /// <summary>
    /// What the stairs lists show for a platform: a shape by the name its
    /// enum member carries (its Description), a material by itself.
    /// </summary>
    internal static class Converter
    {
        public static string Map(App.Utilities.ProfileShape shape) => ToDisplayName(shape);

        public static string Map(string text) => text ?? string.Empty;

        public static string ToDisplayName(App.Utilities.ProfileShape shape)
        {
            FieldInfo field = typeof(App.Utilities.ProfileShape).GetField(shape.ToString());
            return field?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? shape.ToString();
        }
    }
}
