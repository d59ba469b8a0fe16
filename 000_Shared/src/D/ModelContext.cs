using System;
using System.Collections.Generic;
using System.Linq;
using App.Storage;
using CatalogEntry = a.SectionRecord;

namespace D
{
    /// <summary>
    /// The catalogues the stairs build from (written for the build from 057's callers): the profiles they look up by
    /// their GUID (a(predicate)) and the elements (steps, posts, spindles) they find by id or name, which are the
    /// entries of 011's stair catalogue.
    /// </summary>
    public class ModelContext
    {
        private readonly List<CatalogEntry> profiles = new List<CatalogEntry>();

        private readonly IEntrySource elements;

        public ModelContext(IEntrySource elements)
        {
            this.elements = elements;
        }

        public void Add(CatalogEntry profile)
        {
            profiles.Add(profile);
        }

        /// <summary>The first profile that matches, or null.</summary>
        public CatalogEntry a(Func<CatalogEntry, bool> predicate)
        {
            return profiles.FirstOrDefault(predicate);
        }

        public IEnumerable<j.ElementHandle> Elements()
        {
            return elements?.GetEntries() ?? Enumerable.Empty<j.ElementHandle>();
        }
    }
}
