using System;
using TFlex.Model;

namespace a
{
    /// <summary>
    /// The id a stair command keeps of the document it runs in: a(document) is the
    /// document's own id, by which 042's commands find it again (DocumentHelper). A(document, id) is told the id the
    /// stair command makes before it starts a pick; the host gives a document no other id, so the pick keeps finding
    /// the document by its own.
    /// </summary>
    internal static class DocumentGuids
    {
        public static Guid a(Document document) => DocumentHelper.a(document);

        public static void A(Document document, Guid id)
        {
        }
    }
}
