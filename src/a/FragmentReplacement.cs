namespace a
{
    /// <summary>
    /// A text to replace in the file path of a fragment the importer copies:
    /// the old text, the new one, and the text a path must hold for it to apply (an empty
    /// one applies to every path).
    /// </summary>
    internal class FragmentReplacement
    {
        public FragmentReplacement(string oldText, string newText, string scope)
        {
            OldText = oldText;
            NewText = newText;
            Scope = scope;
        }

        public string OldText { get; }

        public string NewText { get; }

        public string Scope { get; }

        public string Apply(string path)
        {
            if (string.IsNullOrEmpty(OldText) || (!string.IsNullOrEmpty(Scope) && !path.Contains(Scope)))
                return path;
            return path.Replace(OldText, NewText ?? string.Empty);
        }
    }
}
