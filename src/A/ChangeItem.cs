namespace A
{
    /// <summary>One named value (a number or a text) the stairs preview shows.</summary>
    public class ChangeItem
    {
        public ChangeItem(string name, double value)
        {
            Name = name;
            Value = value;
        }

        public ChangeItem(string name, string text)
        {
            Name = name;
            Text = text;
        }

        public string Name { get; }

        /// <summary>A value shown as text (a name), where the item has one.</summary>
        public string Text { get; }

        public double Value { get; }
    }
}
