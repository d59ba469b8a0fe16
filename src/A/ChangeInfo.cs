using System;
using System.Collections.Generic;

namespace A
{
    /// <summary>
    /// What the stairs preview shows: a caption and named values.
    /// </summary>
    public class ChangeInfo : EventArgs
    {
        private readonly string title;

        private readonly ChangeItem[] items;

        public ChangeInfo(string title, ChangeItem[] items)
        {
            this.title = title;
            this.items = items ?? new ChangeItem[0];
        }

        public string GetTitle() => title;

        public IReadOnlyList<ChangeItem> GetItems() => items;
    }
}
