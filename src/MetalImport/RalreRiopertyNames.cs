namespace MetalImport
{
    /// <summary>
    /// Names of a rod fragment's cut and overhang variables (hidden names); each holds its own name.
    /// </summary>
    internal static class RalreRiopertyNames
    {
        public static readonly string CutAngleStart = nameof(CutAngleStart);

        public static readonly string CutRotationStart = nameof(CutRotationStart);

        public static readonly string CutAngleEnd = nameof(CutAngleEnd);

        public static readonly string CutRotationEnd = nameof(CutRotationEnd);

        public static readonly string OverhangStart = nameof(OverhangStart);

        public static readonly string OverhangEnd = nameof(OverhangEnd);
    }
}
