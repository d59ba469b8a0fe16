// Stand-in of the CAD host's API (see README).
namespace TFlex.Command
{
    public delegate void ContinueEventHandler(object sender, ContinueEventArgs args);
}
