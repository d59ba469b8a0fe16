/*
 * Resolves a catalog profile by Guid from a ModelContext and wraps it as a Dimension. When the
 * Guid is not found, it falls back to a fixed built-in channel profile. FindProfile and its alias
 * A give the same result. Only a found entry receives the caller's name; the fallback is built
 * with null in that slot.
 */
using App.Core;
using D;
using Dimension = global::Stairs.Catalog.Dimension;
using CatalogConnectorItem = global::Stairs.Catalog.CatalogConnectorItem;
using Stairs.Resources;
using a;
using CatalogEntry = a.SectionRecord;
using CatalogDescription = a.SectionDescription;
using CatalogDimensions = Status.SectionDimensions;
using DescriptionType = a.SectionShape;
using System;

namespace App.Utilities
{
    /// <summary>Методы для получения профилей.</summary>
    internal static class CatalogLookup
    {
        internal static Dimension FindProfile(Guid guid, string name, ModelContext context)
        {
            // The predicate compares the Guid only, so name plays no part in the search.
            var entry = context.FindProfile((CatalogEntry it) => it.Guid == guid);
            if (entry == null)
            {
                // A new fallback object is built on every miss, so this method never returns null.
                return CreateDefaultProfile();
            }
            return new CatalogConnectorItem(entry, name, null, StringTable.LazyString53());
        }

        // The name its callers in StraightStairs give FindProfile.
        internal static Dimension A(Guid guid, string name, ModelContext context) => FindProfile(guid, name, context);

        /// <summary>Создать профиль по умолчанию.</summary>
        /// <returns>Созданный профиль.</returns>
        private static Dimension CreateDefaultProfile()
        {
            // Every value of the fallback entry is fixed here, so changing one changes what each
            // unknown Guid resolves to.
            return new CatalogConnectorItem(
                          new CatalogEntry(202, new Guid(StringTable.LazyString78()), StringTable.LazyString79())
                          {
                              Description = new CatalogDescription(StringTable.LazyString80(), StringTable.LazyString81(), StringTable.LazyString82(), DescriptionType.Channel),
                              Dimensions = new CatalogDimensions(220, 80, 9, 12.5, 12.5, 6.5, 8, 0, 0)
                          },
                          null,
                          null,
                          StringTable.LazyString53());
        }

        public static readonly string CatalogKey = ResourceStrings.GetString;
    }
}
