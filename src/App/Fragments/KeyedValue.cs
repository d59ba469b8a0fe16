namespace App.Fragments
{
    /// <summary>A value with the key it is sorted by (the bend builder's edge crossings by their place along a line).</summary>
    public class KeyedValue<TKey, TValue>
    {
        private readonly TKey key;
        private readonly TValue value;

        public KeyedValue(TKey key, TValue value)
        {
            this.key = key;
            this.value = value;
        }

        public TKey GetKey() => key;

        public TValue GetValue() => value;
    }
}
