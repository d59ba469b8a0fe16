using System.ComponentModel;

namespace App.Reports
{
    /// <summary>The name of an enum value as templates write it: its Description, else its member name.</summary>
    public static class EnumNames
    {
        public static string GetName<T>(T value) where T : struct
        {
            string member = value.ToString();
            var field = typeof(T).GetField(member);
            var description = field == null ? null : (DescriptionAttribute)System.Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return description?.Description ?? member;
        }
    }
}
