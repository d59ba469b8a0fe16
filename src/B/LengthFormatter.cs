namespace B
{
    /// <summary>A value as the stairs summary shows it: rounded to a tenth.</summary>
    internal static class LengthFormatter
    {
        public static double RoundToTenth(double value) => System.Math.Round(value, 1);
    }
}
