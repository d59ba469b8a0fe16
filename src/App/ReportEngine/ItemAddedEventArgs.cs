/*
 * Event data carrying the product item that was added, read back through GetItem.
 */
namespace App.ReportEngine
{
    public class ItemAddedEventArgs : System.EventArgs
    {
        private readonly IProductItem row;

        public IProductItem GetItem() => this.row;

        public ItemAddedEventArgs(IProductItem row)
        {
            this.row = row;
        }

    }
}
