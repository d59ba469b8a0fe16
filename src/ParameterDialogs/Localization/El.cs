namespace ParameterDialogs.Localization
{
    /// <summary>
    /// Hidden captions and hints of the railing presenters' fence-type window (its caption and its three toggles'
    /// hints); each accessor returns its own name.
    /// </summary>
    public static class El
    {
        public static string U() => nameof(U);

        public static string C() => nameof(C);

        public static string M() => nameof(M);

        public static string I() => nameof(I);
    }
}
