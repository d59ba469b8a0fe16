// Stand-in of the CAD host's API (see README).
namespace TFlex.Dialogs
{
    /// <summary>How a list control keeps its columns when the panel is resized.</summary>
    public enum ControlLockBehavior
    {
        None,
        FromColumn,
        LockWidth,
        FixedHeight
    }
}
