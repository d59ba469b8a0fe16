namespace e
{
    /// <summary>
    /// The names of a rod-connection fragment's variables and the file of its copy; hidden names,
    /// each returns its own name.
    /// </summary>
    public static class ParameterNames
    {
        public static string sj => nameof(sj);

        public static string sK => nameof(sK);

        public static string sh => nameof(sh);

        public static string sI => nameof(sI);

        public static string sG => nameof(sG);

        public static string sz => nameof(sz);

        public static string Length => nameof(Length);

        public static string Thickness => nameof(Thickness);

        public static string Height => nameof(Height);

        public static string Width => nameof(Width);

        public static string OffsetX => nameof(OffsetX);

        public static string OffsetY => nameof(OffsetY);

        public static string OffsetZ => nameof(OffsetZ);

        public static string Rotation => nameof(Rotation);

        // The catalogue description a connection's fragment carries (the names RodConnectionBuilder writes it under:
        // the part's abbreviation, name and standard), read back by the commands from a picked fragment.
        public static string Abbreviation => App.Strings.StringTable.GetString180();

        public static string Name => App.Strings.StringTable.GetString181();

        public static string Standard => App.Strings.StringTable.GetString182();

        /// <summary>How a rod is fixed against a face: lying flat on it.</summary>
        public enum ConstraintFlag
        {
            Flat
        }
    }
}
