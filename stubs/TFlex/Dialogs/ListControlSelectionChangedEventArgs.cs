// Stand-in of the CAD host's API (see README).

namespace TFlex.Dialogs
{
    /// <summary>Raised when a list's selected rows change.</summary>
    public class ListControlSelectionChangedEventArgs : BaseEventArgs
    {
    }
}
