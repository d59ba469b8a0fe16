namespace WELBETOR.RalreRio.Presentation.Controls.Contracts
{
    /// <summary>
    /// One entry of a CustomComboBox: the text shown and the value it stands for.
    /// </summary>
    public class CustomComboBoxItemContract
    {
        public CustomComboBoxItemContract(string text, object value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; }

        public object Value { get; }

        public override string ToString() => Text;
    }
}
