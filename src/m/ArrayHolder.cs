namespace m
{
    /// <summary>Holds a value a panel shows and edits, e.g. the objects of a list.</summary>
    internal class ArrayHolder<T>
    {
        public ArrayHolder(T value)
        {
            Value = value;
        }

        public T Value { get; set; }
    }
}
