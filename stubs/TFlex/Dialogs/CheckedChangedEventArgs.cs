// Stand-in of the CAD host's API (see README).

namespace TFlex.Dialogs
{
    /// <summary>Raised when a toggle's check state changes.</summary>
    public class CheckedChangedEventArgs : BaseEventArgs
    {
        /// <summary>The toggle's new state.</summary>
        public CheckState Arg { get; set; }
    }
}
