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

        public static void AddChanged(this SettingsDialog dialog, EventHandler handler) => dialog.Changed += handler;

        public static void AddFirstCommitted(this SettingsDialog dialog, EventHandler handler) => dialog.FirstCommitted += handler;

        public static void AddSecondCommitted(this SettingsDialog dialog, EventHandler handler) => dialog.SecondCommitted += handler;

        public static void AddThirdCommitted(this SettingsDialog dialog, EventHandler handler) => dialog.ThirdCommitted += handler;

        public static void AddFlagChanged(this SettingsDialog dialog, EventHandler handler) => dialog.FlagChanged += handler;

        public static void AddCommitted(this SettingsDialog dialog, EventHandler handler) => dialog.Committed += handler;

        public static void AddChanged(this App.Fragments.ParameterGridPanel panel, EventHandler handler) => panel.Changed += handler;

        public static void AddApplied(this App.Fragments.ParameterGridPanel panel, EventHandler handler) => panel.Applied += handler;

        public static void AddRefreshed(this App.Fragments.ParameterGridPanel panel, EventHandler handler) => panel.Refreshed += handler;

        public static void AddReset(this App.Fragments.ParameterGridPanel panel, EventHandler handler) => panel.Reset += handler;

        public static void AddCommitted(this App.Fragments.ParameterGridPanel panel, EventHandler handler) => panel.Committed += handler;

        public static void AddValidated(this App.Fragments.ParameterGridPanel panel, EventHandler handler) => panel.Validated += handler;

        public static void AddClosed(this App.Fragments.ParameterGridPanel panel, EventHandler handler) => panel.Closed += handler;
    }
}
