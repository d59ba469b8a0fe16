namespace StringStore
{
    /// <summary>
    /// Accessors of the table that its other files call and it does not hold: each returns its
    /// own name (hidden strings are not decoded).
    /// </summary>
    internal partial class StringTable
    {
        internal static string StringAt1266() => nameof(StringAt1266);
        internal static string StringAt1267() => nameof(StringAt1267);
        internal static string StringAt1268() => nameof(StringAt1268);
        internal static string StringAt1269() => nameof(StringAt1269);
        internal static string StringAt1270() => nameof(StringAt1270);
        internal static string StringAt1271() => nameof(StringAt1271);
        internal static string StringAt1274() => nameof(StringAt1274);
        internal static string mK() => nameof(mK);
    }
}
