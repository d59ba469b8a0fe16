namespace h
{
    /// <summary>
    /// Default names of the stairs' elements (written for the build from FragmentSettings and StairConfig). They are hidden
    /// strings that stand nowhere: each returns its own name.
    /// </summary>
    public static class DefaultStrings
    {
        public static readonly string DefaultMaterialName = nameof(DefaultMaterialName);

        public static readonly string alr = nameof(alr);
    }
}
