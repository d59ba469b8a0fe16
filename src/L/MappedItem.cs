namespace L
{
    /// <summary>A value offered in a choice with its text (GetValue() the value, GetText() the text).</summary>
    public class MappedItem<T>
    {
        private readonly T value;
        private readonly string text;

        public MappedItem(T value, string text)
        {
            this.value = value;
            this.text = text;
        }

        public T GetValue() => value;

        public string GetText() => text;
    }
}
