namespace L
{
    /// <summary>A value offered in a choice with its text (a() the value, A() the text).</summary>
    public class MappedItem<T>
    {
        private readonly T value;
        private readonly string text;

        public MappedItem(T value, string text)
        {
            this.value = value;
            this.text = text;
        }

        public T a() => value;

        public string A() => text;
    }
}
