using System.Globalization;

namespace cu
{
    /// <summary>A value as the list panel shows it: rounded to a tenth, in the current culture.</summary>
    internal static class ValueFormatter
    {
        public static string Format(double value) => System.Math.Round(value, 1).ToString(CultureInfo.CurrentCulture);
    }
}
