namespace M
{
    /// <summary>
    /// Base of the registrars a plug-in loads at its start (ElementRegistrar registers the report tags): Register when
    /// loaded, Unregister when unloaded.
    /// </summary>
    public abstract class PluginBase
    {
        public abstract bool Register();

        public abstract void Unregister();
    }
}
