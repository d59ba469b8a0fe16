/*
 * Event data carrying the product item behind a selected table row, returned unchanged by GetItem.
 */
using System;

namespace App.ReportEngine
{
    public class ItemSelectedEventArgs : EventArgs
    {
        private readonly IProductItem row;

        public ItemSelectedEventArgs(IProductItem row)
        {
            this.row = row;
        }

        public IProductItem GetItem() => this.row;
    }
}
