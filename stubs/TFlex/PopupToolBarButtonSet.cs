// Stand-in of the CAD host's API (see README).

namespace TFlex
{
    /// <summary>The buttons of the popup toolbar the host shows over a selected object.</summary>
    public class PopupToolBarButtonSet
    {
    }
}
