// Stand-in of the CAD host's API (see README).
namespace TFlex.Dialogs
{
    /// <summary>Which grid lines a list shows.</summary>
    public enum GridLinesVisibility
    {
        None
    }
}
