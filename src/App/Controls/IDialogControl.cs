using TFlex.Dialogs;

namespace App.Controls
{
    /// <summary>
    /// Something that gives the host dialog control to place in a dialog.
    /// </summary>
    public interface IDialogControl
    {
        BaseControl GetControl();
    }
}
