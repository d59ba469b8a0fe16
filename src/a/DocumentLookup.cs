using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;

namespace a
{
    /// <summary>
    /// Finds an open document by the identifier a command keeps of it; null when
    /// the document is no longer open.
    /// </summary>
    internal static class DocumentLookup
    {
        public static Document FindDocument(IEnumerable<Document> documents, Guid id)
        {
            return documents.FirstOrDefault(document => document.Guid == id);
        }
    }
}
