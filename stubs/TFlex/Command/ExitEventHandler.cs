// Stand-in of the CAD host's API (see README).
namespace TFlex.Command
{
    public delegate void ExitEventHandler(object sender, ExitEventArgs args);
}
