namespace App.Extrusion
{
    /// <summary>Names of the hole pattern's fragment, its connectors and its parts' variables (each is its own name).</summary>
    public static class FragmentNames
    {
        /// <summary>
        /// Each value is its own field's name through nameof. Renaming a field also changes the
        /// stored name and breaks any lookup by the old one.
        /// </summary>
        public static readonly string PatternFragment = nameof(PatternFragment);

        public static readonly string HorizontalConnector = nameof(HorizontalConnector);

        public static readonly string VerticalConnector = nameof(VerticalConnector);

        public static readonly string Designation = nameof(Designation);

        public static readonly string Standard = nameof(Standard);

        public static readonly string Material = nameof(Material);

        public static readonly string Size = nameof(Size);

        public static readonly string Length = nameof(Length);

        public static readonly string Clamp = nameof(Clamp);

        public static readonly string Diameter = nameof(Diameter);

        public static readonly string Depth = nameof(Depth);
    }
}
