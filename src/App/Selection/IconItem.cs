using System.Drawing;

namespace App.Selection
{
    /// <summary>
    /// Pairs an integer id with an icon. Both are set once in the constructor and cannot change.
    /// </summary>
    public class IconItem
    {
        private readonly int id;
        private readonly Icon icon;

        public IconItem(int itemId, Icon itemIcon)
        {
            id = itemId;
            icon = itemIcon;
        }

        public int GetId() => id;
        public Icon GetIcon() => icon;
    }
}
