namespace g
{
    /// <summary>
    /// Names of the attributes the converter writes on the plug-in's profile fragments (hidden
    /// names: each is its own name; written from GeometryNameMap, which maps the imported
    /// fragment's attributes onto these).
    /// </summary>
    internal static class OperationAttributes
    {
        public static readonly string aHZ = nameof(aHZ);
        public static readonly string aHz = nameof(aHz);
        public static readonly string ahA = nameof(ahA);
        public static readonly string aha = nameof(aha);
        public static readonly string ahB = nameof(ahB);
        public static readonly string ahb = nameof(ahb);
        public static readonly string ahC = nameof(ahC);
        public static readonly string ahc = nameof(ahc);
        public static readonly string ahD = nameof(ahD);

        /// <summary>The code of a part as its fragment stores it: the stored text without surrounding blanks (an empty text for none).</summary>
        public static string C(string text) => text?.Trim() ?? string.Empty;
    }
}
