namespace App.ExternalImport
{
    /// <summary>A label's number format from the number the label fragment stores: that many decimals (rounded, never below 0).</summary>
    internal static class ValueConverter
    {
        public static int Convert(double value) => value < 0 ? 0 : (int)System.Math.Round(value);
    }
}
