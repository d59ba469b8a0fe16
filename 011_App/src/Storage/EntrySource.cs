using System.Collections.Generic;
using A;
using a;

namespace App.Storage
{
    class EntrySource : l<ax>, IEntrySource
    {
        public EntrySource(L<ax> source)
            : base(source)
        { }

        /// <summary>
        /// Each call goes through A() again, so the entries can be read anew every time.
        /// </summary>
        public IEnumerable<ax> GetEntries()
        {
            return A().A();
        }
    }
}
