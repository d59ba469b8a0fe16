namespace AnchorPlate
{
    /// <summary>
    /// What the hole panel shows about the input in use: the hint of the input that has the focus (GetHint) and the kind of
    /// value it asks for (GetKind).
    /// </summary>
    public class SelectionState
    {
        private string hint;
        private string kind;

        public string GetHint() => hint;

        public void SetHint(string value) => hint = value;

        public string GetKind() => kind;

        public void SetKind(string value) => kind = value;
    }
}
