using System;
using System.Globalization;

namespace ParameterDialogs
{
    /// <summary>An enum value as the bolt-layout drawing takes an option's value: its number.</summary>
    public static class EnumConverter
    {
        public static string A<T>(T value) where T : struct => Convert.ToInt32(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
    }
}
