namespace e
{
    /// <summary>
    /// The names of a connection fragment's copied size variables; hidden names, each returns its own name.
    /// </summary>
    public static class ParameterKeys
    {
        public static string Length => nameof(Length);

        public static string Thickness => nameof(Thickness);

        public static string Height => nameof(Height);

        public static string Width => nameof(Width);

        public static string OffsetX => nameof(OffsetX);

        public static string OffsetY => nameof(OffsetY);

        public static string OffsetZ => nameof(OffsetZ);

        public static string Rotation => nameof(Rotation);
    }
}
