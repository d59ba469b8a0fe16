using System;
using a;

namespace RodConnections
{
    /// <summary>A catalogue finder's first item the test accepts, under the name the angle presenter calls it by.</summary>
    public static class FinderExtensions
    {
        public static CatalogItem Find(this IFinder finder, Func<CatalogItem, bool> predicate) => finder.FindFirst(predicate);

        public static CatalogItem A(this IFinder finder, Func<CatalogItem, bool> predicate) => finder.FindFirst(predicate);
    }
}
