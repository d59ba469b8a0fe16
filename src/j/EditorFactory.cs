namespace j
{
    /// <summary>Captions of 013's catalogue and name fields: hidden strings, each returns its own name.</summary>
    public static class EditorFactory
    {
        public static string M() => nameof(M);

        public static string I() => nameof(I);
    }
}
