namespace AnchorPlate
{
    /// <summary>
    /// What the hole-pattern panel binds to one of its inputs (NumericField.Binding): the hint shown while the input has
    /// the focus (GetHint) and, for the inputs of a list of distances, the index in the list (GetIndex).
    /// </summary>
    public class ParameterBinding
    {
        private readonly string hint;
        private readonly int index;

        public ParameterBinding(string hint, int index)
        {
            this.hint = hint;
            this.index = index;
        }

        public string GetHint() => hint;

        public int GetIndex() => index;
    }
}
