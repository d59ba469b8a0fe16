using System;
using System.Collections.Generic;
using System.Linq;
using App.Storage;
using CatalogEntry = a.SectionRecord;

namespace D
{
    /// <summary>
    /// The catalogues the plug-in's operations and stairs take their parts from:
    /// 049's plug-in gets it from the container and gives it to the bends, whose default profile is the profile
    /// catalogue's first (GetProfiles, over 042's profile repository); 057's stairs look their profiles up by GUID
    /// (FindProfile(predicate)) and find their elements (steps, posts, spindles) by id or name among the entries of 011's stair
    /// catalogue, which is read when they are first asked for.
    /// </summary>
    public class ModelContext
    {
        private readonly Profiles.IRecordRepository repository;

        private readonly Bootstrap.IResolver resolver;

        private readonly List<CatalogEntry> profiles = new List<CatalogEntry>();

        public ModelContext(Profiles.IRecordRepository repository, Bootstrap.IResolver resolver)
        {
            this.repository = repository;
            this.resolver = resolver;
        }

        /// <summary>The catalogue's profiles.</summary>
        public Status.SteelSection[] GetProfiles() => repository?.Find(null)?.ToArray() ?? new Status.SteelSection[0];

        public void Add(CatalogEntry profile)
        {
            profiles.Add(profile);
        }

        /// <summary>The first profile that matches, or null.</summary>
        public CatalogEntry FindProfile(Func<CatalogEntry, bool> predicate)
        {
            return profiles.FirstOrDefault(predicate);
        }

        /// <summary>The stair catalogue's elements (none without a container).</summary>
        public IEnumerable<j.ElementHandle> Elements()
        {
            return resolver?.Resolve<IEntrySource>().GetEntries() ?? Enumerable.Empty<j.ElementHandle>();
        }
    }
}
