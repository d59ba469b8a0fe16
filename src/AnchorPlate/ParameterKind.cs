namespace AnchorPlate
{
    /// <summary>
    /// The anchor-plate form's help pages and hint kinds, hidden strings:
    /// each gives its own name.
    /// </summary>
    internal static class ParameterKind
    {
        public static string Yi => nameof(Yi);

        public static string YJ => nameof(YJ);

        public static string Yj => nameof(Yj);

        public static string Ym => nameof(Ym);

        public static string YN => nameof(YN);

        /// <summary>The anchor's connector it is fixed to the plate by.</summary>
        public static string AnchorConnector => nameof(AnchorConnector);

        /// <summary>The help panel's name.</summary>
        public static string a() => nameof(a);
    }
}
