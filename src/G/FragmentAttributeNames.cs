namespace G
{
    /// <summary>
    /// Hidden attribute names; each stands under its own name.
    /// </summary>
    public static class FragmentAttributeNames
    {
        public static readonly string aca = nameof(aca);
    }
}
