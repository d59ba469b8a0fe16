using TFlex.Model;

namespace a
{
    /// <summary>
    /// 006's conversion of lengths between the host's model values (metres, as 056 divides model
    /// lengths by the document's metres-per-unit to get millimetres) and the millimetres its presets
    /// keep, as the handrail-corner preset calls it.
    /// </summary>
    internal static class LengthMath
    {
        private const double MillimetresPerMetre = 1000.0;

        /// <summary>A model length in millimetres.</summary>
        public static double FromTFlex(Parameter value) => value.Value * MillimetresPerMetre;

        /// <summary>A preset's length as a model value.</summary>
        public static Parameter ToTFlex(D.Dimension value) => new Parameter(value.Value / MillimetresPerMetre);
    
        /// <summary>A corner's length (a model length) in millimetres, the name the path builders use.</summary>
        public static double B(Parameter value) => FromTFlex(value);
}
}
