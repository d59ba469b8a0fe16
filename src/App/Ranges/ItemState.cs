/*
 * Holds an item's fixed Id together with a changeable parent, offset and index.
 */
namespace App.Ranges
{
    public class ItemState
    {
        public ulong Id { get; }

        public ulong ParentId { get; private set; }

        public ulong Offset { get; private set; }

        public int Index { get; private set; }

        public ItemState()
        {
            Id = 0uL;
            ParentId = 0uL;
            Offset = 0uL;
            Index = 0;
        }

        /// <summary>
        /// Only the id is set; parent, offset and index start at 0.
        /// </summary>
        public ItemState(ulong id)
        {
            Id = id;
            ParentId = 0uL;
            Offset = 0uL;
            Index = 0;
        }

        public ItemState(ulong id, ulong parentId, ulong offset, int index)
        {
            Id = id;
            ParentId = parentId;
            Offset = offset;
            Index = index;
        }

        /// <summary>
        /// Parent and index change together here; there is no setter for either one alone.
        /// </summary>
        public void SetParentAndIndex(ulong parentId, int index)
        {
            ParentId = parentId;
            Index = index;
        }

        public void SetOffset(ulong offset)
        {
            Offset = offset;
        }
    }
}
