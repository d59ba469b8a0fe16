using System.Collections.Generic;
using TFlex.Model;

namespace MetalImport
{
    public interface IDocumentFactory
    {
        /// <summary>
        /// Implementations must assign canceled before returning normally, as C# requires.
        /// </summary>
        a.MatchCandidate BuildDocument(Document document, string name, IReadOnlyCollection<a.MatchCandidate> candidates, out bool canceled);
    }
}
