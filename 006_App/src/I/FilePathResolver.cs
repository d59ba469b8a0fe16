using System.Windows.Forms;

namespace I
{
    /// <summary>
    /// 006's WinForms control that DialogControls wraps into a dialog element (docked, with a single
    /// border): a user control; its callers set only what every control has.
    /// </summary>
    public class FilePathResolver : UserControl
    {
    }
}
