/*
 * Declares a single method that returns the stair catalog entries.
 */
using System.Collections.Generic;
using a;

namespace App.Storage
{
    public interface IEntrySource
    {
        IEnumerable<StairCatalogEntry> GetEntries();
    }
}
