// Stand-in of the CAD host's API (see README).
namespace TFlex.Dialogs
{
    /// <summary>What of a list item a change is about: its data (the value shown).</summary>
    public enum ListItemRole
    {
        Data
    }
}
