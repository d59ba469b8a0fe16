// Stand-in of the CAD host's API (see README).

namespace TFlex.Dialogs
{
    /// <summary>How a group lays out its children.</summary>
    public enum GroupControlOrientation
    {
        Vertical,
        Horizontal,
        BottomToTop
    }
}
