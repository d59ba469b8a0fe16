/*
 * Mutable pair of an archive item and a selection flag; neither property validates values or
 * reacts to changes.
 */
namespace App.Model.Processing
{
    public class ItemHolder
    {
        private ArchiveItem _item;

        private bool _selected;

        public ArchiveItem Item
        {
            get { return _item; }
            set { _item = value; }
        }

        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }
    }
}
