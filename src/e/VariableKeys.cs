namespace e
{
    /// <summary>
    /// Names of the variables a profile fragment carries (hidden strings: each returns its own name). The structure
    /// collector takes a fragment with all five set for a profile part; GeometryHelper reads them in this order as the
    /// designation, the standard, the material, the length and the section height.
    /// </summary>
    public static class VariableKeys
    {
        public static string sG => nameof(sG);

        public static string sg => nameof(sg);

        public static string sH => nameof(sH);

        public static string sh => nameof(sh);

        public static string sI => nameof(sI);

        /// <summary>The fragment's mass, read by ItemNode.</summary>
        public static string Mass => nameof(Mass);
    }
}
