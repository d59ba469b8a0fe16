// Stand-in of the CAD host's API (see README).
namespace TFlex.Command
{
    /// <summary>A command's own automenu button: pressing it sends its key to the command.</summary>
    public class CustomButton : Button
    {
        public CustomButton(int icon, KeyCode key, string caption, Style style) : base(style)
        {
            Icon = icon;
            Key = key;
            Caption = caption;
        }

        public int Icon { get; }

        public KeyCode Key { get; }

        public string Caption { get; }
    }
}
