// Stand-in of the CAD host's API (see README).
namespace TFlex.Command
{
    public delegate void MouseEventHandler(object sender, MouseEventArgs args);
}
