namespace cu
{
    /// <summary>Hidden strings of the grid panels: each accessor returns its own name.</summary>
    internal static class LabelStrings
    {
        /// <summary>
        /// Each value is its property's own name, so renaming a property changes the text. The
        /// Format entries hold only their names and have no placeholders.
        /// </summary>
        public static string AllItemsTitle => nameof(AllItemsTitle);
        public static string FirstItemLabel => nameof(FirstItemLabel);
        public static string LastItemLabel => nameof(LastItemLabel);
        public static string ListAllTitle => nameof(ListAllTitle);
        public static string ListNumberFormat => nameof(ListNumberFormat);
        public static string ListNumberHeader => nameof(ListNumberHeader);
        public static string ListValueHeader => nameof(ListValueHeader);
        public static string NumberHeader => nameof(NumberHeader);
        public static string NumberedItemFormat => nameof(NumberedItemFormat);
        public static string QualityHeader => nameof(QualityHeader);
        public static string SizeHeader => nameof(SizeHeader);
        public static string ValueKindHeader => nameof(ValueKindHeader);
    }
}
