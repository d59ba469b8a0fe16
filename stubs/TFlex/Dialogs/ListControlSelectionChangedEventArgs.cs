// Stand-in of the CAD host's API (see README).
namespace TFlex.Dialogs
{
    /// <summary>The user changed the rows selected in a list control.</summary>
    public class ListControlSelectionChangedEventArgs : BaseEventArgs
    {
    }
}
