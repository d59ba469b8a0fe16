// Stand-in of the CAD host's API (see README).

namespace TFlex.Dialogs
{
    /// <summary>An image of a dialog control, made from an icon.</summary>
    public class Icon
    {
        public Icon(System.Drawing.Icon icon)
        {
            Image = icon;
        }

        public System.Drawing.Icon Image { get; }
    }
}
