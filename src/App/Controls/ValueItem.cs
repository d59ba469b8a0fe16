using App.Commands;

namespace App.Controls
{
    /// <summary>
    /// Cached selection of a select field, typed by its tag type.
    /// </summary>
    public class ValueItem<T0> : ItemBase
    {
        private T0 value;

        public ValueItem(T0 value)
        {
            this.SetValue(value);
        }

        public T0 GetValue()
        {
            return this.value;
        }

        public void SetValue(T0 value)
        {
            this.value = value;
        }
    }
}
