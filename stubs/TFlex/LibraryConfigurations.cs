// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex
{
    public class LibraryConfigurations : IEnumerable<LibraryConfiguration>
    {
        private readonly List<LibraryConfiguration> items = new List<LibraryConfiguration>();
        public void Add(LibraryConfiguration configuration) { items.Add(configuration); }
        public void Close(LibraryConfiguration configuration) { items.Remove(configuration); }
        public IEnumerator<LibraryConfiguration> GetEnumerator() => items.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
