// Stand-in of the CAD host's API (see README).

namespace TFlex.Dialogs
{
    /// <summary>A window of another toolkit hosted in a dialog's control (a WPF one: WPFWindow).</summary>
    public class NativeWindow
    {
    }
}
