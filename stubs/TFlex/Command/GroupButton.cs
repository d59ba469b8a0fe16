// Stand-in of the CAD host's API (see README).
namespace TFlex.Command
{
    /// <summary>An automenu button that shows one of its buttons, the one at the given index.</summary>
    public class GroupButton : Button
    {
        public GroupButton(string caption, Button[] buttons, int index) : base(Style.Normal)
        {
            Caption = caption;
            Buttons = buttons;
            Index = index;
        }

        public string Caption { get; }

        public Button[] Buttons { get; }

        public int Index { get; }
    }
}
