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
    class UnimplementedStore: IListObserver<ax>
    {
        public void Save(IEnumerable<ax> entries)
        {
            throw new NotImplementedException();
        }

        void IListObserver<ax>.OnChanged(IEnumerable<ax> entries)
        {
            Save(entries);
        }
    }
}
