namespace k
{
    /// <summary>
    /// The state of the grating preset's outline preview: BMj its scheme's file name and A() its page (hidden strings:
    /// their own names), the grating kind shown (SetKind(kind), GetKind()) and the name of the field being edited, highlighted in the
    /// scheme (SetHighlighted(name), GetHighlighted(), ClearHighlighted() none).
    /// </summary>
    public class OutlineState
    {
        public string BMj = nameof(BMj);

        private int kind;
        private string highlighted = string.Empty;

        public string A() => nameof(A);

        public void SetKind(int value) => kind = value;

        public int GetKind() => kind;

        public void SetHighlighted(string name) => highlighted = name;

        public string GetHighlighted() => highlighted;

        public void ClearHighlighted() => highlighted = string.Empty;
    }
}
