using System;
using System.Collections.Generic;
using a;
using Storage;

namespace App.Storage
{
    /// <summary>
    /// Save, and the explicit OnChanged implementation that forwards to it, always throw
    /// NotImplementedException.
    /// </summary>
    class UnimplementedStore: IListObserver<StairCatalogEntry>
    {
        public void Save(IEnumerable<StairCatalogEntry> entries)
        {
            throw new NotImplementedException();
        }

        void IListObserver<StairCatalogEntry>.OnChanged(IEnumerable<StairCatalogEntry> entries)
        {
            Save(entries);
        }
    }
}
