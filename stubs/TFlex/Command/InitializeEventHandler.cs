// Stand-in of the CAD host's API (see README).
namespace TFlex.Command
{
    public delegate void InitializeEventHandler(object sender, InitializeEventArgs args);
}
