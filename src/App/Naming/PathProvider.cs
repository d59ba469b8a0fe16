namespace App.Naming
{
    /// <summary>The railings' path settings the plug-in binds to IPathProvider: SettingsStore (the JSON settings file).</summary>
    internal class PathProvider : SettingsStore
    {
        public PathProvider(NLog.ILogger logger) : base(logger)
        {
        }
    }
}
