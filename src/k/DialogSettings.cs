namespace k
{
    /// <summary>
    /// The state of the grating preset's parameter preview: BMh its scheme's file name and A() its page (hidden strings:
    /// their own names), and the name of the field being edited, highlighted in the scheme (SetHighlighted(name), GetHighlighted(), ClearHighlighted() none).
    /// </summary>
    public class DialogSettings
    {
        public string BMh = nameof(BMh);

        private string highlighted = string.Empty;

        public string A() => nameof(A);

        public void SetHighlighted(string name) => highlighted = name;

        public string GetHighlighted() => highlighted;

        public void ClearHighlighted() => highlighted = string.Empty;
    }
}
