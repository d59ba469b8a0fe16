// Stand-in of the CAD host's API (see README).

namespace TFlex
{
    /// <summary>Handles a mouse press in the document view control.</summary>
    public delegate void ControlMouseDown(object sender, ControlEventArgs args);
}
