/*
 * Mutable generic key-value holder; the parameterless constructor leaves both at their type
 * defaults, such as null.
 */
namespace App.Config
{
    public class Pair<TKey, TValue>
    {
        public TKey Key { get; set; }

        public TValue Value { get; set; }

        public Pair()
        {
        }

        public Pair(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }
    }
}
