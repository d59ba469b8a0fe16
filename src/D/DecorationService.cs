using System;
using System.Collections.Generic;
using System.Linq;
using a;
using Profiles;
using Status;

namespace D
{
    /// <summary>
    /// The profile catalogue as the rod connections search it: 023's profile repository, each
    /// profile handed out as a catalogue item (a.CatalogItem, the same profile described with the
    /// named element kind). The catalogue's numbered kind codes have no named kind given anywhere,
    /// so an item's kind is left Undefined.
    /// </summary>
    public class DecorationService
    {
        private readonly IRecordRepository repository;
        private readonly Dictionary<SteelSection, CatalogItem> items = new Dictionary<SteelSection, CatalogItem>();

        public DecorationService(IRecordRepository repository)
        {
            this.repository = repository;
        }

        /// <summary>The catalogue items the predicate accepts.</summary>
        public IEnumerable<CatalogItem> A(Func<CatalogItem, bool> predicate)
        {
            IEnumerable<CatalogItem> all = repository.Find().Select(ToItem).Where(item => item != null);
            return predicate == null ? all.ToList() : all.Where(predicate).ToList();
        }

        /// <summary>The first catalogue item the predicate accepts; null when none does.</summary>
        public CatalogItem a(Func<CatalogItem, bool> predicate) => A(predicate).FirstOrDefault();

        public CatalogItem Find(Func<CatalogItem, bool> predicate) => a(predicate);

        public IEnumerable<CatalogItem> FindAll(Func<CatalogItem, bool> predicate) => A(predicate);

        public CatalogItem FindCatalogItem(Func<CatalogItem, bool> predicate) => a(predicate);

        private CatalogItem ToItem(SteelSection section)
        {
            if (section == null || string.IsNullOrWhiteSpace(section.FilePath))
                return null;
            if (section is CatalogItem item)
                return item;
            lock (items)
            {
                if (!items.TryGetValue(section, out item))
                {
                    Status.SectionDescription description = section.Description;
                    item = new CatalogItem(section.Id, section.Guid, section.FilePath)
                    {
                        Dimensions = section.Dimensions,
                        Description = description == null ? null : new ItemDescription(description.Abbreviation, description.Name, description.Standard, default(ElementKind))
                    };
                    items[section] = item;
                }
                return item;
            }
        }
    }
}
