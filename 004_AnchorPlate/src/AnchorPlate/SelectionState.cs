namespace AnchorPlate
{
    /// <summary>
    /// What the hole panel shows about the input in use: the hint of the input that has the focus (a) and the kind of
    /// value it asks for (A).
    /// </summary>
    public class SelectionState
    {
        private string hint;
        private string kind;

        public string a() => hint;

        public void a(string value) => hint = value;

        public string A() => kind;

        public void A(string value) => kind = value;
    }
}
