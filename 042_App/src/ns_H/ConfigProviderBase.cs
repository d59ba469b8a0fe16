using System.Collections.Generic;

namespace H
{
    /// <summary>
    /// The plug-in's configuration sections, installed as the pick service (written for the build from SettingsStore,
    /// which implements it, and its callers).
    /// </summary>
    public interface ConfigProviderBase
    {
        Dictionary<string, string> GetSection(string row);
        void Teardown();
    }
}
