// Stand-in of the CAD host's API (see README).

namespace TFlex.Dialogs
{
    /// <summary>Raised when the user highlights a row of an object select control.</summary>
    public class ObjectSelectControlHighlightEventArgs : BaseEventArgs
    {
    }
}
