// Stand-in of the CAD host's API (see README).

namespace TFlex.Dialogs
{
    /// <summary>An item of a select control.</summary>
    public class SelectControlItem
    {
        public string Text { get; set; }

        public object Tag { get; set; }

        public SelectControlItem()
        {
        }

        public SelectControlItem(string name, string text)
        {
            Name = name;
            Id = name;
            Text = text;
        }

        public string Name { get; set; }

        public string HintText { get; set; }

        public Icon Icon { get; set; }

        public string Id { get; set; }

        /// <summary>Makes the item the selected one of the select control that holds it.</summary>
        public void Select()
        {
            SelectControl owner = SelectControl.FindOwner(this);
            if (owner != null)
                owner.SelectedItem = this;
        }

        public SelectControlItem(string name, string text, string toolTip, Icon icon) : this(name, text)
        {
            ToolTip = toolTip;
            Icon = icon;
        }

        public string ToolTip { get; set; }
    }
}
