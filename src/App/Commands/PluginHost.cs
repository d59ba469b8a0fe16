/*
 * Holds the running plug-in in one static slot that any code can read but only this assembly can
 * assign.
 */
namespace App.Commands
{
    public static class PluginHost
    {
        private static TFlex.Plugin tPlugin;

        public static TFlex.Plugin Plugin
        {
            get
            {
                return tPlugin;
            }
            internal set
            {
                tPlugin = value;
            }
        }
    }
}
