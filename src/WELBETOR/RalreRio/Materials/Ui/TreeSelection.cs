namespace WELBETOR.RalreRio.Materials.Ui
{
    /// <summary>
    /// What the favourite toggle of the materials tree is run with: the tree item and whether its toggle is now
    /// checked.
    /// </summary>
    public class TreeSelection
    {
        private readonly object item;
        private readonly bool isChecked;

        public TreeSelection(object item, bool isChecked)
        {
            this.item = item;
            this.isChecked = isChecked;
        }

        public object GetItem() => item;

        public bool IsChecked() => isChecked;
    }
}
