// Stand-in of the CAD host's API (see README).

namespace TFlex.Dialogs
{
    /// <summary>Whether a tool button of a control is shown and usable.</summary>
    public enum ToolVisibility
    {
        Hidden,
        Enabled,
        Disabled,
        Visible,
        Shown,
        ToolBar,
        Always,
        Auto,
    }
}
