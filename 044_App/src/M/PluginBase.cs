namespace M
{
    /// <summary>
    /// Base of the registrars a plug-in loads at its start (ElementRegistrar registers the report tags).
    /// </summary>
    public abstract class PluginBase
    {
    }
}
