using System;

namespace ParameterDialogs
{
    /// <summary>
    /// How the part properties window subscribes to its panels' events by their accessor names: the single-panel
    /// presenter's AddValueChanged and the settings dialog's AddChanged/AddFirstCommitted/AddSecondCommitted/
    /// AddThirdCommitted/AddFlagChanged/AddCommitted, and the fragments' parameter grid's AddChanged/AddApplied/
    /// AddRefreshed/AddReset/AddCommitted/AddValidated/AddClosed (as the railing parameter grid wires it) add to the
    /// events of those names.
    /// </summary>
    internal static class PartWindowNames
    {
        public static void AddValueChanged(this SinglePanelPresenter presenter, EventHandler handler) => presenter.ValueChanged += handler;

    }
}
