using System.Collections.Generic;

namespace H
{
    /// <summary>
    /// The plug-in's configuration sections, installed as the pick service (SettingsStore implements it).
    /// </summary>
    public interface ConfigProviderBase
    {
        Dictionary<string, string> GetSection(string row);
        void Teardown();
    }
}
