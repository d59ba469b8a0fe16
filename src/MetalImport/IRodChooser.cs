/*
 * Picks one steel section for a name from candidates, reporting cancellation.
 */
using System.Collections.Generic;
using TFlex.Model;

namespace MetalImport
{
    public interface IRodChooser
    {
        Status.SteelSection Resolve(Document document, string name, IReadOnlyCollection<Status.SteelSection> candidates, out bool canceled);
    }
}
