namespace k
{
    /// <summary>
    /// The state of the grating preset's outline preview: BMj its scheme's file name and A() its page (hidden strings:
    /// their own names), the grating kind shown (A(kind), B()) and the name of the field being edited, highlighted in the
    /// scheme (a(name), a(), b() none).
    /// </summary>
    public class OutlineState
    {
        public string BMj = nameof(BMj);

        private int kind;
        private string highlighted = string.Empty;

        public string A() => nameof(A);

        public void A(int value) => kind = value;

        public int B() => kind;

        public void a(string name) => highlighted = name;

        public string a() => highlighted;

        public void b() => highlighted = string.Empty;
    }
}
