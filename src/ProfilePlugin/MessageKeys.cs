namespace ProfilePlugin
{
    /// <summary>
    /// The messages shown when a profile drawing closes, hidden strings (their caller
    /// puts the profile's name into them): each is its own name.
    /// </summary>
    internal static class MessageKeys
    {
        /// <summary>The profile was saved.</summary>
        public static string M() => nameof(M);

        /// <summary>The drawing lacks the profile's page, so it stays open.</summary>
        public static string m() => nameof(m);
    }
}
