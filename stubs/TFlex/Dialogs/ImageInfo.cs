// Stand-in of the CAD host's API (see README).
using System.Drawing;

namespace TFlex.Dialogs
{
    /// <summary>An image shown by a control.</summary>
    public class ImageInfo
    {
        public ImageInfo(System.Drawing.Icon icon)
        {
            Icon = icon;
        }

        public System.Drawing.Icon Icon { get; }
    }
}
