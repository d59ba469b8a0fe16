namespace N
{
    /// <summary>The number a parameter holds (the bent beam's radius limit reads it).</summary>
    internal static class NumericBinder
    {
        public static double B(TFlex.Model.Parameter parameter) => parameter.Value;
    }
}
