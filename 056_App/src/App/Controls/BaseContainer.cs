using System.Windows.Forms;

namespace App.Controls
{
    /// <summary>
    /// A container control of the panels (written from its callers): a user control that keeps the height it has
    /// when its content is shown.
    /// </summary>
    public class BaseContainer : UserControl
    {
        /// <summary>The height of the container with its content shown, set by the derived panel's layout.</summary>
        protected int savedHeight;

        /// <summary>Whether the panel keeps its proportions when its height is applied (set by the derived panel's layout).</summary>
        protected bool _lockAspectRatio;

        /// <summary>Gives the container the height and keeps it as the height with its content shown.</summary>
        protected void ApplyHeight(int height)
        {
            savedHeight = height;
            Height = height;
        }
    }
}
