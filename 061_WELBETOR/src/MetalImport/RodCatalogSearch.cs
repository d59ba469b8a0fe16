using System.Linq;
using MatchCandidate = Status.SteelSection;

namespace MetalImport
{
    internal static class RodCatalogSearch
    {
        public static MatchCandidate[] Search(IRodCatalog catalog, string name, string abbreviation, string standard) =>
            catalog.FindAll(x => x.Description.Abbreviation == abbreviation && (x.Description.Name == name || x.Description.Standard == standard)).ToArray();
    }
}
