/*
 * Concrete SelectionFilterSet with no added behaviour, created as the default set for each slot.
 */
namespace App.Selection
{
    internal class DefaultFilterSlot : SelectionFilterSet
    {
        public DefaultFilterSlot()
        {
        }
    }
}
