namespace A
{
    /// <summary>An entry of the fill command's object selector: the object it holds (GetValue(); null while none is picked).</summary>
    public class ValueWrapper<T>
    {
        private T value;

        public T GetValue() => value;

        public void SetValue(T newValue) => value = newValue;
    }
}
