namespace App.ExternalImport
{
    /// <summary>The kind of an imported label fragment (read from its kind text; unknown text is Standard).</summary>
    internal enum FragmentKind
    {
        Standard,
        Simple,
        Extended
    }
}
