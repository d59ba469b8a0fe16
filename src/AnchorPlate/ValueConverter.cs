using System;

namespace AnchorPlate
{
    /// <summary>A choice as the number the help panel shows (its value).</summary>
    internal static class ValueConverter
    {
        public static double A<T>(T value) => Convert.ToDouble(value);
    }
}
