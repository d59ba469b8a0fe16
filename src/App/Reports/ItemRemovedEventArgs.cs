/*
 * Event data for a removed product item, reusing the added-item payload.
 */
using App.ReportEngine;

namespace App.Reports
{
    public class ItemRemovedEventArgs : ItemAddedEventArgs
    {
        public ItemRemovedEventArgs(IProductItem row) : base(row)
        {
        }
    }
}
