using System;
using System.Collections.Generic;
using MatchCandidate = Status.SteelSection;

namespace MetalImport
{
    public interface IRodCatalog
    {
        IEnumerable<MatchCandidate> FindAll(Func<MatchCandidate, bool> predicate);
    }
}
