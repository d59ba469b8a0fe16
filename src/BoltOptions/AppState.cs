using System.Runtime.CompilerServices;
using TFlex.Model;

namespace BoltOptions
{
    /// <summary>
    /// The bolt commands' state for the session: the id of the favourite last
    /// saved (ZE, read from the settings at the start) and each document's bolted connection being built, kept while
    /// the document lives.
    /// </summary>
    public static class AppState
    {
        private static readonly ConditionalWeakTable<Document, Results.BoltConnectionEditor> editors = new ConditionalWeakTable<Document, Results.BoltConnectionEditor>();

        public static string ZE { get; set; }

        public static Results.BoltConnectionEditor GetEditor(Document document) => editors.GetValue(document, key => new Results.BoltConnectionEditor(key));
    }
}
