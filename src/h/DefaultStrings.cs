namespace h
{
    /// <summary>
    /// Default names of the stairs' elements (FragmentSettings and StairConfig read them): each returns
    /// its own name.
    /// </summary>
    public static class DefaultStrings
    {
        public static readonly string DefaultMaterialName = nameof(DefaultMaterialName);

        public static readonly string alr = nameof(alr);
    }
}
