// Stand-in of the CAD host's API (see README).
using System.Drawing;

namespace TFlex.Dialogs
{
    /// <summary>An image shown by a control.</summary>
    public class ImageInfo
    {
        public ImageInfo(Icon icon)
        {
            Icon = icon;
        }

        public Icon Icon { get; }
    }
}
