/*
 * Settings saved as JSON by UpdateSettingsStore, holding the automatic-check flag.
 */
using System.Reflection;

namespace WELBETOR.RalreRio.UpdateCenter
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class UpdateSettings
    {
        public bool AutomaticUpdatesCheckingEnabled { get; set; }
    }
}
