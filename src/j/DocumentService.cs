namespace j
{
    /// <summary>The document name the part picker is labelled with by default (a hidden name: its own name).</summary>
    public static class DocumentService
    {
        public static string M() => nameof(M);

        public static string GetActiveDocument() => M();

        public static string GetActive() => M();
    }
}
