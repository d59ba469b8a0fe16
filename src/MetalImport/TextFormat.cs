namespace MetalImport
{
    internal static class TextFormat
    {
        /// <summary>
        /// Fills the numbered places {0}, {1}, … of the format with the values.
        /// </summary>
        public static string Format(string format, string[] values) => string.Format(format, values);
    }
}
