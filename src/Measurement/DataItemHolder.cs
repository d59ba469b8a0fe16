/*
 * Carries one DataRecord, which is set at construction and exposed through a read-only property.
 */
namespace Measurement
{
    public class DataItemHolder
    {
        public DataItemHolder(D.DataRecord dataItem)
        {
            DataItem = dataItem;
        }

        public D.DataRecord DataItem { get; private set; }
    }
}
