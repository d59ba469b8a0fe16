namespace App.Extrusion
{
    /// <summary>Attribute names linking a bend and its fragments (each is its own name).</summary>
    public static class FragmentKeys
    {
        public static readonly string LinkedIdPrefix = nameof(LinkedIdPrefix);

        public static readonly string SourceIdKey = nameof(SourceIdKey);

        public static readonly string NumberKey = nameof(NumberKey);

        /// <summary>Numbered by the fragment's place in the bend; the operation marks its fragments by it, so it starts with the link prefix.</summary>
        public static readonly string OtherIdKey = LinkedIdPrefix + nameof(OtherIdKey);
    }
}
