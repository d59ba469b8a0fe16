// Stand-in of the CAD host's API (see README).
using System.Windows.Forms;

namespace TFlex.Dialogs
{
    /// <summary>A WinForms control hosted in a dialog.</summary>
    public class WinFormsWindow
    {
        public WinFormsWindow(Control control)
        {
            Control = control;
        }

        public Control Control { get; }
    }
}
