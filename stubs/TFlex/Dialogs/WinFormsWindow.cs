// Stand-in of the CAD host's API (see README).

namespace TFlex.Dialogs
{
    /// <summary>A WinForms control hosted in a dialog.</summary>
    public class WinFormsWindow
    {
        public WinFormsWindow(System.Windows.Forms.Control control)
        {
            Control = control;
        }

        public System.Windows.Forms.Control Control { get; }
    }
}
