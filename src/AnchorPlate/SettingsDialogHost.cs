using System.Collections.Generic;
using System.Linq;
using Configuration;
using Strings;
using StringTable = Configuration.StringTable;

namespace AnchorPlate
{
    /// <summary>
    /// The anchor-plate command's layout settings dialog over 041's bolt configuration window (between the
    /// command's ShowSettingsDialog and the window's ApplySetting). The command hands its four
    /// settings under its names (StringPool 29 to 32), the window reads the same four under its own (StringTable 137 to
    /// 140): the number of references is the window's hole count, the layout settings' connection its connection model
    /// (a new one when the settings carry none), the plate's connection parameters its pack (one entry a plate
    /// parameter, its value the layer's thickness), the link flag its length-set-by-hand flag. The window's result is
    /// the command's (ConfigurationResult).
    /// </summary>
    internal sealed class SettingsDialogHost : IDialogHost<ConfigurationResult>
    {
        private readonly IDialogHost<ConfigurationResult> window;

        public SettingsDialogHost(IDialogHost<ConfigurationResult> window)
        {
            this.window = window;
        }

        public void ApplySetting(string name, object value)
        {
            if (name == StringPool.LazyText29())
                window.ApplySetting(StringTable.TableString137(), value);
            else if (name == StringPool.LazyText30())
                window.ApplySetting(StringTable.TableString138(), (value as FragmentSet)?.GetConnection() ?? new ConnectionModel());
            else if (name == StringPool.LazyText31())
                window.ApplySetting(StringTable.TableString139(), Entries(value as IEnumerable<ConnectionParameter>));
            else if (name == StringPool.LazyText32())
                window.ApplySetting(StringTable.TableString140(), value);
            else
                window.ApplySetting(name, value);
        }

        private static List<ConnectorEntry> Entries(IEnumerable<ConnectionParameter> parameters)
        {
            return (parameters ?? Enumerable.Empty<ConnectionParameter>())
                .Where(parameter => parameter.Kind == ConnectionKind.Plate && parameter.Value != null)
                .Select((parameter, index) => new ConnectorEntry(index, ConnectorKind.Part, parameter.Value.Value, 0d, true, false))
                .ToList();
        }

        public object FindNamedResource(string name) => window.FindNamedResource(name);

        public void SetConfigurationResults(ConfigurationResult[] configurationResults) => window.SetConfigurationResults(configurationResults);

        public ConfigurationResult GetConfigurationResult() => window.GetConfigurationResult();

        public bool? ShowDialog() => window.ShowDialog();

        public void Dispose() => window.Dispose();
    }
}
