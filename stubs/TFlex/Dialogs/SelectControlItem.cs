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
            Text = text;
        }

        public SelectControlItem(string name, string text, string toolTip, Icon icon) : this(name, text)
        {
            ToolTip = toolTip;
            Icon = icon;
        }

        public string Name { get; set; }

        public string ToolTip { get; set; }

        public Icon Icon { get; set; }
    }
}
