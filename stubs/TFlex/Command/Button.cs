// Stand-in of the CAD host's API (see README).
namespace TFlex.Command
{
    /// <summary>A button of a command's automenu: it keeps the style it is shown in.</summary>
    public class Button
    {
        public enum Style
        {
            Normal,
            Disabled,
            Checked
        }

        public Button(Style style)
        {
            ButtonStyle = style;
        }

        public Style ButtonStyle { get; }
    }
}
