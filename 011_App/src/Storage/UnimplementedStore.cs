using System;
using System.Collections.Generic;
using a;

namespace App.Storage
{
    /// <summary>
    /// Save, and the explicit A implementation that forwards to it, always throw
    /// NotImplementedException.
    /// </summary>
    class UnimplementedStore: A.h<ax>
    {
        public void Save(IEnumerable<ax> entries)
        {
            throw new NotImplementedException();
        }

        void A.h<ax>.A(IEnumerable<ax> entries)
        {
            Save(entries);
        }
    }
}
