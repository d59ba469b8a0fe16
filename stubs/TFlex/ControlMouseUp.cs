// Stand-in of the CAD host's API (see README).

namespace TFlex
{
    public delegate void ControlMouseUp(object sender, ControlEventArgs args);
}
