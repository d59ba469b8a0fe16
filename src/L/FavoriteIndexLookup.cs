using System;
using System.Collections.Generic;

namespace L
{
    /// <summary>The index of the first item that matches, else 0 (its callers select it in a list).</summary>
    internal static class FavoriteIndexLookup
    {
        public static int A<T>(IList<T> items, Func<T, bool> match)
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (match(items[i]))
                    return i;
            }
            return 0;
        }
    }
}
