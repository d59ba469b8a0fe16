namespace App.ReportEngine
{
    /// <summary>Loads a registrar at the plug-in's start: resolves it from the container and lets it register.</summary>
    public class CommandRegistrar<T> where T : M.PluginBase
    {
        private readonly Bootstrap.IResolver resolver;

        public CommandRegistrar(Bootstrap.IResolver resolver)
        {
            this.resolver = resolver;
        }

        public bool Load() => resolver.Resolve<T>().Register();
    }
}
