using System.Collections.Generic;
using TFlex.Dialogs;

namespace ParameterDialogs
{
    /// <summary>
    /// Finds the entry of a choice list that stands for a value: the railing editors fill their lists with each entry's
    /// value as its tag (H.BindingHelper.FillItems), and select an entry again by that value. Find gives the entry (null when
    /// none has it), IndexOf its position (-1 when none has it).
    /// </summary>
    public static class ItemIndexLookup<T>
    {
        public static SelectControlItem Find(Collection<SelectControlItem> items, T value)
        {
            int index = IndexOf(items, value);
            return index < 0 ? null : items[index];
        }

        public static int IndexOf(Collection<SelectControlItem> items, T value)
        {
            if (items == null)
                return -1;
            for (int i = 0; i < items.Count; i++)
                if (items[i].Tag is T tag && EqualityComparer<T>.Default.Equals(tag, value))
                    return i;
            return -1;
        }
    }
}
