namespace N
{
    /// <summary>The number a parameter holds (written for the build from its caller, the bent beam's radius limit).</summary>
    internal static class NumericBinder
    {
        public static double B(TFlex.Model.Parameter parameter) => parameter.Value;
    }
}
