/*
 * Holds a caption string and a dialog Icon through plain get/set pairs with no checks; both start
 * as null.
 */
using TFlex.Dialogs;

namespace App.Controls
{
    public class LabelledIcon
    {
        public string GetCaption()
        {
            return this.caption;
        }

        public void SetCaption(string value)
        {
            this.caption = value;
        }

        public Icon GetIcon()
        {
            return this.icon;
        }

        public void SetIcon(Icon value)
        {
            this.icon = value;
        }

        private string caption;

        private Icon icon;
    }

}
