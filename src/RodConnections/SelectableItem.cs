using System.Windows.Forms;

namespace RodConnections
{
    /// <summary>
    /// An entry of a combo box: a value shown under its text. The combo keeps the items; the value,
    /// not the position, finds an item again.
    /// </summary>
    public class SelectableItem<T>
    {
        private readonly T value;
        private readonly string text;

        public SelectableItem(T value, string text)
        {
            this.value = value;
            this.text = text;
        }

        /// <summary>The item's value.</summary>
        public T GetValue() => value;

        /// <summary>The combo's item holding the value; null when none does.</summary>
        public static SelectableItem<T> Find(ComboBox comboBox, T value)
        {
            foreach (object item in comboBox.Items)
            {
                if (item is SelectableItem<T> entry && Equals(entry.value, value))
                    return entry;
            }
            return null;
        }

        public override string ToString() => text;
    }
}
