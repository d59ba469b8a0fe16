// Stand-in of the CAD host's API (see README).
namespace TFlex.Command
{
    public enum KeyCode
    {
        None = 0
    }
}
