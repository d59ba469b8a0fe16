// Stand-in of the CAD host's API (see README).
namespace TFlex.Command
{
    public enum SelectionFilterButtonType
    {
        ObjectType,
        Own,
        Reset,
        CommandAborted
    }
}
