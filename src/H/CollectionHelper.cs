using System.Collections.Generic;
using TFlex.Dialogs;

namespace H
{
    /// <summary>A list control's items filled with texts, in their order (each text also its item's tag).</summary>
    public static class CollectionHelper
    {
        public static void AddRange(Collection<SelectControlItem> items, List<string> texts)
        {
            foreach (string text in texts)
                items.Add(new SelectControlItem { Text = text, Tag = text });
        }

        public static void A(Collection<SelectControlItem> items, List<string> texts) => AddRange(items, texts);
    }
}
