namespace D
{
    /// <summary>The two kinds of primary fragment the importer reattaches (hidden values: their own names).</summary>
    internal static class FragmentKinds
    {
        public static readonly string FirstKind = nameof(FirstKind);

        public static readonly string SecondKind = nameof(SecondKind);
    }
}
