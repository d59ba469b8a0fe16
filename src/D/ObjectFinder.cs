using System;
using System.Collections.Generic;
using Profiles;
using Status;

namespace D
{
    /// <summary>
    /// The profile catalogue as the MCP tools name it: 023's profile repository (the built-in catalogue and the user's)
    /// under the tools' method names (SearchLite = Search or Find, and FindFirst).
    /// </summary>
    internal class ObjectFinder
    {
        private readonly IRecordRepository repository;

        public ObjectFinder(IRecordRepository repository)
        {
            this.repository = repository;
        }

        public IEnumerable<SteelSection> SearchLite(string abbreviation, string name, string standard, bool? hasStandard, bool? fromFile)
            => repository.Search(abbreviation, name, standard, hasStandard, fromFile);

        public IEnumerable<SteelSection> SearchLite(Func<SteelSection, bool> predicate) => repository.Find(predicate);

        public SteelSection FindFirst(Func<SteelSection, bool> predicate) => repository.FindFirst(predicate);
    }
}
