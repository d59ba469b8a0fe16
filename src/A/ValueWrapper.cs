namespace A
{
    /// <summary>An entry of the fill command's object selector: the object it holds (A(); null while none is picked).</summary>
    public class ValueWrapper<T>
    {
        private T value;

        public T A() => value;

        public void A(T newValue) => value = newValue;
    }
}
