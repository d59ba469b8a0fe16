namespace App.Utilities
{
    /// <summary>
    /// A value with the label it is shown under in a pick list.
    /// </summary>
    public class LabeledItem<T>
    {
        public LabeledItem(T value, string label)
        {
            Value = value;
            Label = label;
        }

        public T Value { get; }

        public string Label { get; }
    }
}
