using System.Collections.Generic;
using Storage;
using a;

namespace App.Storage
{
    class EntrySource : StoreWrapper<ax>, IEntrySource
    {
        public EntrySource(IStore<ax> source)
            : base(source)
        { }

        /// <summary>
        /// Each call goes through GetStore() again, so the entries can be read anew every time.
        /// </summary>
        public IEnumerable<ax> GetEntries()
        {
            return GetStore().GetItems();
        }
    }
}
