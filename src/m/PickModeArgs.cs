namespace m
{
    /// <summary>The layout panel's notice of the frame source chosen.</summary>
    public class PickModeArgs : System.EventArgs
    {
        private readonly N.LayoutItem item;

        public PickModeArgs(N.LayoutItem item)
        {
            this.item = item;
        }

        public N.LayoutItem GetItem() => item;
    }
}
