using System.ComponentModel;
using System.Reflection;

namespace cu
{
    /// <summary>An enum value as the grid panels show it: its Description, else its name.</summary>
    internal static class EnumNames
    {
        public static string GetDisplayName<T>(T value) =>
            typeof(T).GetField(value.ToString())?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
    }
}
