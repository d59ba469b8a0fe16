// Stand-in of the CAD host's API (see README).

namespace TFlex.Dialogs
{
    /// <summary>Raised when a control's value changes.</summary>
    public class ValueChangedEventArgs : BaseEventArgs
    {
    }
}
