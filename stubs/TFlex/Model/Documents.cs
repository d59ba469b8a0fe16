// Stand-in of the CAD host's API (see README).
using System.Collections;
using System.Collections.Generic;

namespace TFlex.Model
{
    /// <summary>The documents open in the session.</summary>
    public class Documents : IEnumerable<Document>
    {
        private readonly List<Document> items = new List<Document>();

        internal void Add(Document document)
        {
            items.Add(document);
        }

        internal void Remove(Document document)
        {
            items.Remove(document);
        }

        public IEnumerator<Document> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }
}
