/*
 * Carries one ItemKey configuration value, which is set in the constructor and exposed read-only.
 */
namespace Measurement
{
    public class ConfigHolder
    {
        public ConfigHolder(Selection.Modes.ItemKey config)
        {
            Config = config;
        }

        public Selection.Modes.ItemKey Config { get; private set; }
    }
}
