namespace Plugin
{
    using m;

    /// <summary>
    /// Ninject module with no bindings; the constructor registers nothing.
    /// </summary>
    [Module]
    class PluginBindingModule : global::Ninject.Modules.NinjectModule
    {
        public PluginBindingModule() { }
    }
}
