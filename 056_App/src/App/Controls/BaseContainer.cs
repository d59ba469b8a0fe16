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
    }
}
