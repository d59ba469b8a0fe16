using System.Collections.Generic;
using Storage;
using a;

namespace App.Storage
{
    class EntrySource : StoreWrapper<StairCatalogEntry>, IEntrySource
    {
        public EntrySource(IStore<StairCatalogEntry> source)
            : base(source)
        { }

        /// <summary>
        /// Each call goes through GetStore() again, so the entries can be read anew every time.
        /// </summary>
        public IEnumerable<StairCatalogEntry> GetEntries()
        {
            return GetStore().GetItems();
        }
    }
}
