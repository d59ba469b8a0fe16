namespace Resource.Common.Beams
{
    /// <summary>
    /// Texts of the profile details table: each returns its own name.
    /// </summary>
    internal static class Utils
    {
        public const string NO_DATA_FOUND = nameof(NO_DATA_FOUND);

        /// <summary>The format the weight and area are shown with (its own name: its digits are shown as they are).</summary>
        public const string DOUBLE_54_STRING_FORMAT = nameof(DOUBLE_54_STRING_FORMAT);
    }
}
