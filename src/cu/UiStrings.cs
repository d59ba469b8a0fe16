namespace cu
{
    /// <summary>Hidden strings of the grid panels: each accessor returns its own name.</summary>
    internal static class UiStrings
    {
        /// <summary>
        /// Each value is its property's own name, EmptyValue included, so renaming a property
        /// changes the text it returns.
        /// </summary>
        public static string EmptyValue => nameof(EmptyValue);
        public static string ItemGridTooltip => nameof(ItemGridTooltip);
        public static string ItemTableTooltip => nameof(ItemTableTooltip);
        public static string ListGridTooltip => nameof(ListGridTooltip);
        public static string ListTableTooltip => nameof(ListTableTooltip);
        public static string NoQualityText => nameof(NoQualityText);
        public static string RangeValueFormat => nameof(RangeValueFormat);
        public static string SingleValueFormat => nameof(SingleValueFormat);
    }
}
