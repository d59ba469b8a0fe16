using System.Collections.Generic;

namespace Sessions
{
    /// <summary>
    /// Removes a mating part's records from a record list, by the part's object id.
    /// </summary>
    public static class RecordStore
    {
        public static void RemoveRecords(List<FragmentRecord> records, ulong partId)
        {
            records.RemoveAll(record => record.A() == partId);
        }
    }
}
