namespace App.Geometry
{
    /// <summary>
    /// Names of the attributes and coordinate systems the placer reads and writes on fragments.
    /// The names are hidden in the part; each stands under its own name.
    /// </summary>
    public static class GlobalIds
    {
        /// <summary>
        /// The side of the fragment that is put on the target coordinate system.
        /// </summary>
        public enum PlacementSide
        {
            Bottom = 0,
            Top = 1
        }

        public static readonly string DefinitionVariantAttribute = nameof(DefinitionVariantAttribute);

        public static readonly string ReferenceNameAttribute = nameof(ReferenceNameAttribute);

        public static readonly string ConnectorIdAttribute = nameof(ConnectorIdAttribute);

        public static readonly string ConnectorFragmentIdAttribute = nameof(ConnectorFragmentIdAttribute);

        public static readonly string OwnerFragmentIdAttribute = nameof(OwnerFragmentIdAttribute);

        public static readonly string PrimaryFragmentIdAttribute = nameof(PrimaryFragmentIdAttribute);

        public static readonly string SecondaryFragmentIdAttribute = nameof(SecondaryFragmentIdAttribute);

        public static readonly string ConnectorLcs = nameof(ConnectorLcs);

        public static readonly string SecondaryLcs = nameof(SecondaryLcs);

        public static readonly string SecondaryConnectorLcs = nameof(SecondaryConnectorLcs);
    }
}
