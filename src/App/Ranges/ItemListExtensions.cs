/*
 * Removes the first item state with the given id from a list, leaving the list unchanged when none
 * matches.
 */
namespace App.Ranges
{
    using System.Collections.Generic;

    public static class ItemListExtensions
    {
        public static void RemoveItemById(this List<ItemState> list, ulong id)
        {
            ItemState val = list.Find((ItemState s) => s.Id == id);
            if (val != null)
            {
                list.Remove(val);
            }
        }
    }
}
