using System;
using Configuration;

namespace AnchorPlate
{
    /// <summary>
    /// The dialogs the anchor-plate command opens, as functions that make one showing each:
    /// the layout settings dialog is the window the plug-in registers for it (Factory): 041's bolt
    /// configuration window (through SettingsDialogHost, which hands it the command's settings in its terms), whose result
    /// (ConfigurationResult) is the command's PlateSettingsResult under its other name.
    /// </summary>
    internal static class DialogFactory
    {
        public static Func<DialogScope<ConfigurationResult>> SettingsDialog()
            => () =>
            {
                IDialogHost<ConfigurationResult> window = Factory.Create<IDialogHost<ConfigurationResult>>();
                return new DialogScope<ConfigurationResult>(window == null ? null : new SettingsDialogHost(window));
            };
    }
}
