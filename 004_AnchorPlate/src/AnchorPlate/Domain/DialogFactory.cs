using System;
using Configuration;

namespace AnchorPlate
{
    /// <summary>
    /// The dialogs the anchor-plate command opens, as functions that make one showing each (written for the build from
    /// its caller): the layout settings dialog is the window registered for PlateSettingsResult (Factory).
    /// </summary>
    internal static class DialogFactory
    {
        public static Func<DialogScope<PlateSettingsResult>> SettingsDialog()
            => () => new DialogScope<PlateSettingsResult>(Factory.Create<IDialogHost<PlateSettingsResult>>());
    }
}
